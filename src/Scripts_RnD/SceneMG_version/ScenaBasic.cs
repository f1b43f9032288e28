/*
 * At Start, copies this level's kick count, next-level delay and text onto the GameController of
 * _GM, then starts its "start" communicator coroutine.
 */
using UnityEngine;

[System.Serializable]
public class ScenaBasic : MonoBehaviour
{
	public int numberOfKicks = 1;
	public float yieldNextLevelTime = 2;
	public string levelText;
	public virtual void Start() {
		GameController gc = (GameController)GameObject.Find("_GM").GetComponent(typeof(GameController));
		gc.numberOfKicks = this.numberOfKicks;
		gc.yieldNextLevelTime = this.yieldNextLevelTime;
		gc.levelText = this.levelText;
		StartCoroutine(gc.communicator("start", string.Empty, "ScenaBasic.Start"));
	}
}
