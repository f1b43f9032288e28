/*
 * Runs a hit-a-friend mode. The ConsoleBase on this object supplies the player's photo and a
 * friend's photo and ID. OnGUI spawns copies of the Friend object textured with that photo, while
 * Update spawns random bonus objects. FbHitFriendObj writes lastHit and lastHitPower when the ball
 * hits a copy; if the ID matches the current target, Update adds twice the power to the score and
 * raises the top hit kept on SceneToScene. The target friend changes every 45 seconds or whenever
 * ConsoleBase.newTarget is set.
 */
using UnityEngine;

public class FbHitFriend : MonoBehaviour
{
	public ConsoleBase fbc;
	public Texture2D myPhoho;
	public Texture2D friendPhoto;
	public string userName;
	public UnityScript.Lang.Array allPhoto = new UnityScript.Lang.Array();
	public bool getNewTarget = true;
	public float timeNewObject;
	public float timeNewTarget = 45;
	public float timeOtherObject = 5;
	public bool loadFriendsData;
	public GameObject newPrefab;
	public Texture2D hitHimTexture;
	public Texture2D hitHimTempTexture;
	public string hitFriendID;
	public string lastHit;
	public int lastHitPower;
	private SceneToScene sts;
	public myGui myGui;
	public float timeCreateBonus;
	public string[] OtherObject = new string[4];
	public void Start() {
		this.myGui = new myGui();
		this.myGui.setVar();
		fbc = this.gameObject.GetComponent<ConsoleBase>();
		fbc.fbInit();
		if (GameObject.Find("_GM_sceneToscene") != null) sts = (GameObject.Find("_GM_sceneToscene").GetComponent<SceneToScene>());
	}

	public void Update() {
		// ------------------- REWARD FOR HIT

		if (!string.IsNullOrEmpty(lastHit) && lastHit == hitFriendID) {
			// sts is null when Start found no _GM_sceneToscene object, and the score still changes
			// in that case; clearing lastHit afterwards means each hit is rewarded only once.
			if (sts != null && sts.lastHitGameTopPoints < lastHitPower) sts.lastHitGameTopPoints = lastHitPower;
			GameController.changeScore(lastHitPower * 2);
			lastHit = null;
		}
		createObjectSametime();
	}

	public void createObjectSametime() {

		if (timeCreateBonus < Time.timeSinceLevelLoad) {

			// Integer Random.Range excludes its maximum, so type runs from 1 to 6, and the next
			// bonus comes 2 to 9 whole seconds later.
			createBonus(Random.Range(1, 7));
			timeCreateBonus = Time.timeSinceLevelLoad + Random.Range(2, 10);
		}
	}

	/// <summary>
	/// Each type clones a scene object found by name at a random position and rotation: 1 bomb, 2
	/// BallPlus, 3 coin1 and 4 coin5, each with a forward impulse of 2, while higher types clone a
	/// random one of the four OtherObject entries with no impulse.
	/// </summary>
	public void createBonus(int type) {
		if (type == 1) {
			// CREATE NEW OBJECT
			newPrefab = (GameObject)Instantiate(GameObject.Find("bomb"), new Vector3(Random.Range(-5.8f, 1.5f), Random.Range(1f, 4.5f), Random.Range(7.5f, 1.6f)), Random.rotation);
			newPrefab.rigidbody.AddRelativeForce(Vector3.forward * 2, ForceMode.Impulse);
		}
		if (type == 2) {
			// CREATE NEW OBJECT
			newPrefab = (GameObject)Instantiate(GameObject.Find("BallPlus"), new Vector3(Random.Range(-5.8f, 1.5f), Random.Range(1f, 4.5f), Random.Range(7.5f, 1.6f)), Random.rotation);
			newPrefab.rigidbody.AddRelativeForce(Vector3.forward * 2, ForceMode.Impulse);
		}
		if (type == 3) {
			// CREATE NEW OBJECT
			newPrefab = (GameObject)Instantiate(GameObject.Find("coin1"), new Vector3(Random.Range(-5.8f, 1.5f), Random.Range(1f, 4.5f), Random.Range(7.5f, 1.6f)), Random.rotation);
			newPrefab.rigidbody.AddRelativeForce(Vector3.forward * 2, ForceMode.Impulse);
		}
		if (type == 4) {
			// CREATE NEW OBJECT
			newPrefab = (GameObject)Instantiate(GameObject.Find("coin5"), new Vector3(Random.Range(-5.8f, 1.5f), Random.Range(1f, 4.5f), Random.Range(7.5f, 1.6f)), Random.rotation);
			newPrefab.rigidbody.AddRelativeForce(Vector3.forward * 2, ForceMode.Impulse);
		}
		if (type == 5) {
			// CREATE NEW OBJECT
			newPrefab = (GameObject)Instantiate(GameObject.Find(OtherObject[Random.Range(0, 4)]), new Vector3(Random.Range(-5.8f, 1.5f), Random.Range(1f, 4.5f), Random.Range(7.5f, 1.6f)), Random.rotation);

		}
		if (type == 6) {
			// CREATE NEW OBJECT
			newPrefab = (GameObject)Instantiate(GameObject.Find(OtherObject[Random.Range(0, 4)]), new Vector3(Random.Range(-5.8f, 1.5f), Random.Range(1f, 4.5f), Random.Range(7.5f, 1.6f)), Random.rotation);

		}
		if (type == 7) {
			// CREATE NEW OBJECT
			newPrefab = (GameObject)Instantiate(GameObject.Find(OtherObject[Random.Range(0, 4)]), new Vector3(Random.Range(-5.8f, 1.5f), Random.Range(1f, 4.5f), Random.Range(7.5f, 1.6f)), Random.rotation);

		}
	}



	/// <summary>
	/// The label shows points as lastHitPower times 2, the same amount Update adds to the score,
	/// and hit speed as lastHitPower times 2.8; for example, power 10 shows 20 points and speed 28.
	/// </summary>
	public void OnGUI() {
		// ------------------- CHECK LAST HIT --------------------------------------
		if (lastHitPower != 0) GUI.Label(new Rect(200 * this.myGui.x, 0 * this.myGui.y, 300 * this.myGui.x, 30 * this.myGui.y), "<size=" + 12 * this.myGui.fs + ">Last hit points:</size> <b>" + (lastHitPower * 2) + "</b> <size=" + 12 * this.myGui.fs + ">hit speed:</size><b> " + (lastHitPower * 2.8f) + "</b>");
		// ------------------- LOAD USER PHOTO --------------------------------------
		if (myPhoho == null) myPhoho = fbc.loadPhoto();
		// ------------------- LOAD FIRST FRIEND FOR HIT --------------------------------------
		if (hitHimTexture == null) {
			// This is polled on every OnGUI call until friendPhoto returns a texture, and each
			// poll pushes the target change 45 seconds ahead.
			hitHimTexture = fbc.friendPhoto();
			hitFriendID = fbc.getFriendID();
			timeNewTarget = Time.timeSinceLevelLoad + 45;
		}
		// ------------------- CREATE OBJECT WITH FRIEND PHOTO --------------------------------------
		if (getNewTarget && hitHimTexture) {
			// CREATE NEW OBJECT WITH USER ID
			getNewTarget = false;
			newPrefab = (GameObject)Instantiate(GameObject.Find("Friend"), new Vector3(Random.Range(-5.8f, 1.5f), Random.Range(1f, 4.5f), Random.Range(7.5f, 1.6f)), Random.rotation);
			// The copy carries hitFriendID, so copies made for an earlier target keep their old
			// ID, and hitting them later gives no reward.
			newPrefab.renderer.materials[0].mainTexture = hitHimTexture;
			(newPrefab.GetComponent<FbHitFriendObj>()).friendID = hitFriendID;
			newPrefab.rigidbody.AddRelativeForce(Vector3.forward * 2, ForceMode.Impulse);
			// getNewTarget stays false until these 3 seconds pass, so a new copy appears about
			// every 3 seconds while a photo is loaded.
			timeNewObject = Time.timeSinceLevelLoad + 3;
		} else if (hitHimTexture && timeNewObject < Time.timeSinceLevelLoad) {
			// WAIT BEFORE NEW FRIEND CREATE
			getNewTarget = true;
		}
		// ------------------- IF CHANGE TARGET --------------------------------------

		if (ConsoleBase.newTarget) {
			// The photo and ID are read again and the flag is cleared, so this runs once for each
			// change.
			hitHimTexture = fbc.friendPhoto();
			hitFriendID = fbc.getFriendID();
			ConsoleBase.newTarget = false;
		}
		// ------------------- CHANGE FRIEND --------------------------------------
		if (timeNewTarget < Time.timeSinceLevelLoad) {
			timeNewTarget = Time.timeSinceLevelLoad + 45;
			// Asks ConsoleBase for a random friend, and the timer above has already restarted the
			// 45-second wait.
			fbc.getRandomFriend();
			ConsoleBase.newTarget = false;
		}
		// -------------------- TOP TEXTURE FOR PLAY --------------------------------------
		if (myPhoho != null && hitHimTexture != null) {
			// The font size is set on the shared GUI skin, so it stays in effect for later labels
			// drawn with that skin.
			GUI.skin.label.fontSize = (int)(20 * this.myGui.fs);
			GUI.Label(new Rect(700 * this.myGui.x, 40 * this.myGui.y, 100 * this.myGui.x, 100 * this.myGui.y), hitHimTexture);
		}

	}
}
