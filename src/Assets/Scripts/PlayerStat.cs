/// <summary>
/// Two integers: a world position and its percentage.
/// </summary>
[System.Serializable]
public class PlayerStat
{
	public int worldPosition;
	public int worldPositionPercent;
}
