/// <summary>
/// One level's entry from the levels XML: names, location, position id, open flag and the player's
/// results.
/// </summary>
[System.Serializable]
public class Level
{
	public string Name;
	public string Scena;
	public string Location;
	public int lvlPositonId;
	public int open;
	public int userBestScore;
	public int userAllScore;
	public int userAllplayed;
	public int userAllsuccess;
	public int userAllKicks;
}
