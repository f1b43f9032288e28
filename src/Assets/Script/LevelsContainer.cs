/*
 * Reads and writes a list of Level objects as XML under a LevelsAndStats root element, to or from
 * a file path or from an in-memory string. Every method builds its own XmlSerializer for
 * LevelsContainer, so saved files and loaded text share one format.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
[System.Xml.Serialization.XmlRootAttribute("LevelsAndStats")]
public class LevelsContainer
{
	/// <summary>
	/// Serialized as a Levels element holding one Level element per entry.
	/// </summary>
	[System.Xml.Serialization.XmlArray("Levels")]
	[System.Xml.Serialization.XmlArrayItem("Level")]
	public List<Level> Levels;
	
	public virtual void Save(string path)
	{
		var serializer = new System.Xml.Serialization.XmlSerializer(typeof(LevelsContainer));
		// FileMode.Create overwrites any existing file at path rather than appending to it.
		System.IO.Stream stream = new System.IO.FileStream(path, System.IO.FileMode.Create);
		try {
			serializer.Serialize(stream, this);
		} finally {
			stream.Close();
		}
	}
	
	public virtual void SaveText(string path)
	{
		var serializer = new System.Xml.Serialization.XmlSerializer(typeof(LevelsContainer));
		System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(path);
		try {
			Debug.Log(serializer.ToString());
			serializer.Serialize( writer, this );
		} finally {
			writer.Close();
		}
	}
	
	public static LevelsContainer Load(string path)
	{
		var serializer = new System.Xml.Serialization.XmlSerializer(typeof(LevelsContainer));
		// FileMode.Open throws if no file exists at path.
		System.IO.Stream stream = new System.IO.FileStream(path, System.IO.FileMode.Open);
		try {
			return serializer.Deserialize(stream) as LevelsContainer;
		} finally {
			stream.Close();
		}
	}
	
	public static LevelsContainer LoadFromText(string text) 
	{
		var serializer = new System.Xml.Serialization.XmlSerializer(typeof(LevelsContainer));
		return serializer.Deserialize(new System.IO.StringReader(text)) as LevelsContainer;
	}
}
