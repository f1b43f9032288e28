/*
 * Once the level has run longer than timaWait seconds, it gives the rigidbody one forward velocity
 * change of addForce, and wasForced stops any repeat.
 */
using UnityEngine;

public class AdObjectForce : MonoBehaviour
{
	public float timaWait = 1;
	public float addForce = 10;
	public bool destroyOnCollision = true;
	private bool wasForced = false;

	public void Start() {}

	public void Update() {
		if (timaWait < Time.timeSinceLevelLoad) {
			if (!wasForced) {
				wasForced = true;
				if (this.rigidbody != null) this.rigidbody.AddForce(this.transform.forward * addForce, ForceMode.VelocityChange);
			}
		}
	}
}
