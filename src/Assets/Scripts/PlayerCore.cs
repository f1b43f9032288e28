/*
 * firstLoad replaces SceneToScene's player with the default one deserialized from the "player"
 * asset, keeping the current identity fields; SavePc puts a player in the container and saves
 * "player".
 */
using UnityEngine;

public class PlayerCore : MonoBehaviour
{
	public virtual void firstLoad()
	{
		SceneToScene sts = SceneToScene.Instance();
		Player player = (Player)sts.ser.unserializeObject(((TextAsset)Resources.Load("player")).text);
		player.name = sts.player.name;
		player.fullName = sts.player.fullName;
		player.facebookID = sts.player.facebookID;
		player.mail = sts.player.mail;
		player.gender = sts.player.gender;
		sts.player = player;
	}

	public virtual void SavePc(Player player, PlayerContainer pcont)
	{
		pcont.player = player;
		SceneToScene.Instance().saveData("player");
	}
}
