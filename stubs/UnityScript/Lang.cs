// Stands in for the UnityScript and Boo runtime that the scripts converted from UnityScript call.
using System;
using System.Collections;

namespace UnityScript.Lang
{
	/// <summary>
	/// Only Add, the indexer and conversion from a .NET array exist here; the UnityScript Array
	/// also has members such as Push and length.
	/// </summary>
	public class Array : CollectionBase
	{
		public void Add(object value) => List.Add(value);
		public object this[int index] { get => List[index]; set => List[index] = value; }
		public static implicit operator Array(System.Array items)
		{
			var a = new Array();
			foreach (var item in items) a.Add(item);
			return a;
		}
	}

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object items) => items == null ? new object[0].GetEnumerator() : ((IEnumerable)items).GetEnumerator();
		public static void Update(IEnumerator enumerator, object value) { }
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static bool ToBool(object value) => value is bool b ? b : value is string s ? s.Length > 0 : value != null && (!(value is IConvertible) || Convert.ToDouble(value) != 0);
		public static object Coerce(object value, Type toType) => value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
	}
}
