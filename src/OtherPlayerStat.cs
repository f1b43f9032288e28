/// <summary>
/// A Facebook ID with a value and a position.
/// </summary>
[System.Serializable]
public class OtherPlayerStat
{
	public string fbID;
	public int fValue;
	public int position;
}
