/*
 * Turns objects into percent-escaped XML and back. On reading, the root element picks the type:
 * LevelsAndStats gives a LevelsContainer, and any other root a Player.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

public class Serializer
{
	public virtual string serializeObject(object obj)
	{
		StringWriter writer = new StringWriter();
		new XmlSerializer(obj.GetType()).Serialize(writer, obj);
		return Uri.EscapeDataString(writer.ToString());
	}

	public virtual object unserializeObject(string text)
	{
		XmlReader reader = XmlReader.Create(new StringReader(Uri.UnescapeDataString(text)));
		reader.MoveToContent();
		Type type = reader.LocalName == "LevelsAndStats" ? typeof(LevelsContainer) : typeof(Player);
		return new XmlSerializer(type).Deserialize(reader);
	}
}
