/*
 * Turns this transform toward target every frame.
 */
using UnityEngine;

public class CameraLookAt : MonoBehaviour
{
	public Transform target;

	public void Start() {

	}
	public void Update() {
		transform.LookAt(target);
	}
}
