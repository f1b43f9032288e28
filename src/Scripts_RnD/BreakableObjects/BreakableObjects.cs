/*
 * When a collision is faster than magnitudeForBreak, this object is swapped for the breakable one
 * at the same position, which takes over its velocity when both have rigidbodies.
 */
using UnityEngine;

public class BreakableObjects : MonoBehaviour
{
	public int magnitudeForBreak = 0;
	public GameObject breakable = null;
	public void Start() {}
	public void Update() {}

	public void OnCollisionEnter(Collision collision) {
		if (collision.relativeVelocity.magnitude > magnitudeForBreak) {
			breakable.SetActive(true);
			breakable.transform.position = this.gameObject.transform.position;
			if (breakable.rigidbody != null && this.gameObject.rigidbody != null) breakable.rigidbody.velocity = this.gameObject.rigidbody.velocity;
			this.gameObject.SetActive(false);

		}
	}
}
