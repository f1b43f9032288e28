using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
[System.Xml.Serialization.XmlRootAttribute("LevelsAndStats")]
public class LevelsContainer
{
	[System.Xml.Serialization.XmlArray("Levels")]
	[System.Xml.Serialization.XmlArrayItem("Level")]
	public List<Level> Levels;
	
	public virtual void Save(string path)
	{
		var serializer = new System.Xml.Serialization.XmlSerializer(typeof(LevelsContainer));
		System.IO.Stream stream = new System.IO.FileStream(path, System.IO.FileMode.Create);
		serializer.Serialize(stream, this);
		stream.Close();
	}
	
	public virtual void SaveText(string path)
	{
		var serializer = new System.Xml.Serialization.XmlSerializer(typeof(LevelsContainer));
		System.Xml.XmlWriter Lol = System.Xml.XmlWriter.Create(path);
		Debug.Log(serializer.ToString());
		serializer.Serialize( Lol, this );
		Lol.Close();
	}
	
	public static LevelsContainer Load(string path)
	{
		var serializer = new System.Xml.Serialization.XmlSerializer(typeof(LevelsContainer));
		System.IO.Stream stream = new System.IO.FileStream(path, System.IO.FileMode.Open);
		LevelsContainer container = serializer.Deserialize(stream) as LevelsContainer;
		stream.Close();
		return container;
	}
	
	public static LevelsContainer LoadFromText(string text) 
	{
		var serializer = new System.Xml.Serialization.XmlSerializer(typeof(LevelsContainer));
		return serializer.Deserialize(new System.IO.StringReader(text)) as LevelsContainer;
	}
}
