/*
 * A spawned friend target. When the object named lopta.HQ hits it, it reports its friendID and
 * impact power to the FbHitFriend on FbInc. If it is the current target, it plays the
 * GameController's hitEffect at the ball, drops its collider, shrinks by 0.08 per frame and is
 * destroyed one second later.
 */
using System.Collections;
using UnityEngine;

public class FbHitFriendObj : MonoBehaviour
{

	public string friendID;
	public Vector3 lastHitPosition;
	public bool startAnimation;
	public int lastHitPower;
	public void Start() {

	}

	public void Update() {
		if (startAnimation) {
			if (this.collider) Destroy(this.collider);
			if (this.gameObject.transform.localScale.x > 0.08f) this.gameObject.transform.localScale -= new Vector3(0.08f, 0.08f, 0.08f);
		}
	}

	public void OnGUI() {
	}

	public IEnumerator OnCollisionEnter(Collision col) {
		if (col.gameObject.name == "lopta.HQ") {
			(GameObject.Find("FbInc").GetComponent<FbHitFriend>()).lastHit = friendID;
			// The cast truncates, so an impact speed of 9.9 gives a power of 9.
			lastHitPower = (GameObject.Find("FbInc").GetComponent<FbHitFriend>()).lastHitPower = (int)col.relativeVelocity.magnitude;
			if (friendID == (GameObject.Find("FbInc").GetComponent<FbHitFriend>()).hitFriendID) {
				timeToEffect(col.gameObject.transform.position);
				startAnimation = true;
				yield return new WaitForSeconds(1.0f);
				Destroy(this.gameObject);

			}
		}
	}

	public void timeToEffect(Vector3 colPosition) {

		//  -------------------- EXPLODE EFFECT ------------------------------------
		if ((GameObject.Find("_GM").GetComponent<GameController>()).hitEffect) {
			GameObject hitEffect = (GameObject)Instantiate((GameObject.Find("_GM").GetComponent<GameController>()).hitEffect);
			hitEffect.transform.position = colPosition;
		}
	}
}
