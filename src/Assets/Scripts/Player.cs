/// <summary>
/// The player's identity fields, coins, ball-hit bonus and one integer per extra ball kind.
/// </summary>
[System.Serializable]
public class Player
{
	public string name;
	public string fullName;
	public string facebookID;
	public string mail;
	public string gender;
	public int coins;
	public int ballHitBonus;
	public int basketball;
	public int bowling;
	public int hophop;
}
