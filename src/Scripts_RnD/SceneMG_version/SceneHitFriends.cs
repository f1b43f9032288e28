/*
 * Sets up a hit-friends level. It reads this scene's code, name and next scene from XmlReadAndSave
 * by the loaded level name. It then passes the kick count, the next-level delay and the level text
 * to the GameController on _GM, starts its communicator coroutine with "start", and sets the game
 * type to fbh.
 */
using UnityEngine;

public class SceneHitFriends : MonoBehaviour
{

	private string nameOfScene;
	private string codeOfScene;
	private string nextScene;
	public int numberOfKicks = 1;
	public float yieldNextLevelTime = 2;
	public string levelText;
	private XmlReadAndSave xmlRead;
	public void Start() {
		// Main has to run first, because get_infoByXml uses the xmlRead that Main sets.
		Main();
		//getting info from xml
		get_infoByXml();
		(GameObject.Find("_GM").GetComponent<GameController>()).numberOfKicks = this.numberOfKicks;
		(GameObject.Find("_GM").GetComponent<GameController>()).yieldNextLevelTime = this.yieldNextLevelTime;
		StartCoroutine((GameObject.Find("_GM").GetComponent<GameController>()).communicator("start", string.Empty, "ScenaBasic.Start"));
		(GameObject.Find("_GM").GetComponent<GameController>()).levelText = this.levelText;
		(GameObject.Find("_GM").GetComponent<GameController>()).gameType = "fbh";

	}

	public void get_infoByXml() {
		UnityScript.Lang.Array sceneInfo = xmlRead.getSceneInfo(Application.loadedLevelName);
		codeOfScene = (string)sceneInfo[1];
		nameOfScene = (string)sceneInfo[2];
		nextScene = (string)sceneInfo[3];
	}

	public void Main() {
		// init XML read
		xmlRead = this.gameObject.GetComponent<XmlReadAndSave>();
	}
}
