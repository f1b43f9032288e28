/// <summary>
/// Holds one Player; PlayerCore.SavePc sets it before saving.
/// </summary>
[System.Serializable]
public class PlayerContainer
{
	public Player player;
}
