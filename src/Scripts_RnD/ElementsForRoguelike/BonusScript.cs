/*
 * A collectible that reacts when the object named lopta.HQ hits it. It plays an OnGUI fly-off
 * animation and, after 1.5 seconds, grants a reward that depends on type: bonusBall adds 6 kicks
 * to the GameController on _GM, while coin1 and coin5 add 1 or 5 coins to the player on
 * _GM_sceneToscene. The taken flag keeps a second collision from paying again. OnGUI draws
 * whichever animation is active and moves the positions on every call, and myGui's x and y scale
 * the start positions and sizes.
 */
using System.Collections;
using UnityEngine;

public class BonusScript : MonoBehaviour
{

	public string type = "bonusBall";


	public bool startAnimationBall;
	public bool startAnimationCoin;
	public bool startAnimationCoin5;
	public Vector2 ballPossition;
	public Vector2 coinPossition;
	public Vector2 coinPosition;
	public Texture2D[] textury;
	public Texture2D activeTexture;
	public myGui myGui;
	private bool taken;

	public void Start() {
		this.myGui = new myGui();
		this.myGui.setVar();

		ballPossition.x = 0;
		// Placing the ball at x 0 and below the screen makes OnGUI's move test false, so the ball
		// stays still until a pickup gives it a position.
		ballPossition.y = Screen.height + 1;
		activeTexture = textury[0];
	}
	public void Update() {}

	/// <summary>
	/// Declared as IEnumerator so that Unity runs it as a coroutine and the wait can delay the
	/// reward and the Destroy.
	/// </summary>
	public IEnumerator OnCollisionEnter(Collision col) {
		if (col.gameObject.name == "lopta.HQ" && !taken) {
			taken = true;
			if (type == "bonusBall") {
				ballPossition.x = 350 * this.myGui.x;
				ballPossition.y = 220 * this.myGui.y;
				startAnimationBall = true;
				activeTexture = textury[0];
				yield return new WaitForSeconds(1.5f);
				(GameObject.Find("_GM").GetComponent<GameController>()).numberOfKicks = (GameObject.Find("_GM").GetComponent<GameController>()).numberOfKicks + 6;
				Destroy(this.gameObject);
			} else if (type == "coin1") {
				startAnimationCoin = true;
				coinPossition.x = 380 * this.myGui.x;
				coinPossition.y = 320 * this.myGui.y;
				activeTexture = textury[0];
				yield return new WaitForSeconds(1.5f);
				(GameObject.Find("_GM_sceneToscene").GetComponent<SceneToScene>()).player.coins = (GameObject.Find("_GM_sceneToscene").GetComponent<SceneToScene>()).player.coins + 1;
				Destroy(this.gameObject);
			} else if (type == "coin5") {
				startAnimationCoin5 = true;
				coinPossition.x = 380 * this.myGui.x;
				coinPossition.y = 320 * this.myGui.y;
				activeTexture = textury[0];
				yield return new WaitForSeconds(1.5f);
				(GameObject.Find("_GM_sceneToscene").GetComponent<SceneToScene>()).player.coins = (GameObject.Find("_GM_sceneToscene").GetComponent<SceneToScene>()).player.coins + 5;
				Destroy(this.gameObject);
			}
		}
	}

	public void OnGUI() {
		if (startAnimationBall) ballAnimation();

		// Each OnGUI call moves the ball 6 left and 4 down, since GUI y grows downward; from an
		// unscaled x of 350, x takes 59 calls to reach 0, and the flag clears only when x is at
		// most 0 and y has reached the screen height.
		if (ballPossition.x > 0 || ballPossition.y < Screen.height) {
			ballPossition.x = ballPossition.x - 6;
			ballPossition.y = ballPossition.y + 4;
		} else {
			if (startAnimationBall) startAnimationBall = false;
		}

		if (startAnimationCoin) coinAnimation();

		// Together with the identical block below, each OnGUI call moves the coin 2 right, up to
		// 410, and 8 up; from an unscaled y of 320 that takes 40 calls.
		if (coinPossition.x < 410) coinPossition.x = coinPossition.x + 1;

		if (coinPossition.y > 0)
		{
			coinPossition.y = coinPossition.y - 4;
		} else {
			if (startAnimationCoin == true) startAnimationCoin = false;
		}

		if (startAnimationCoin5) coinAnimation5();

		if (coinPossition.x < 410) coinPossition.x = coinPossition.x + 1;

		if (coinPossition.y > 0)
		{
			coinPossition.y = coinPossition.y - 4;
		} else {
			if (startAnimationCoin5 == true) startAnimationCoin5 = false;
		}
	}
	public void coinAnimation5() {

		// Draws four copies at fixed pixel offsets from coinPossition, and these offsets are not
		// scaled by myGui.
		GUI.DrawTexture(new Rect(coinPossition.x, coinPossition.y, 50 * this.myGui.x, 50 * this.myGui.y), activeTexture);
		GUI.DrawTexture(new Rect(coinPossition.x + 10, coinPossition.y + 15, 50 * this.myGui.x, 50 * this.myGui.y), activeTexture);
		GUI.DrawTexture(new Rect(coinPossition.x + 52, coinPossition.y + 74, 50 * this.myGui.x, 50 * this.myGui.y), activeTexture);
		GUI.DrawTexture(new Rect(coinPossition.x - 40, coinPossition.y + 22, 50 * this.myGui.x, 50 * this.myGui.y), activeTexture);

	}
	public void coinAnimation() {
		GUI.DrawTexture(new Rect(coinPossition.x, coinPossition.y, 50 * this.myGui.x, 50 * this.myGui.y), activeTexture);
	}

	public void ballAnimation() {
		GUI.Label(new Rect(ballPossition.x, ballPossition.y, 50 * this.myGui.x, 50 * this.myGui.y), "+6");
		GUI.DrawTexture(new Rect(ballPossition.x, ballPossition.y, 50 * this.myGui.x, 50 * this.myGui.y), activeTexture);
		GUI.DrawTexture(new Rect(ballPossition.x + 10, ballPossition.y + 15, 50 * this.myGui.x, 50 * this.myGui.y), activeTexture);
		GUI.DrawTexture(new Rect(ballPossition.x + 52, ballPossition.y + 74, 50 * this.myGui.x, 50 * this.myGui.y), activeTexture);
		GUI.DrawTexture(new Rect(ballPossition.x - 40, ballPossition.y + 22, 50 * this.myGui.x, 50 * this.myGui.y), activeTexture);
	}
}
