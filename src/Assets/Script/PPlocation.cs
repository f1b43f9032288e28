/// <summary>
/// Per-location tally built by XmlLevel.xmlProcessing: open flag, completed levels and total
/// levels.
/// </summary>
[System.Serializable]
public class PPlocation
{
	public string locationName;
	public bool locationOpen;
	public int succesLevels;
	public int numberOfLevel;
}
