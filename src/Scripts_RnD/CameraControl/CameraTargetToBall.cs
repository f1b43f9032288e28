/*
 * When moveFromTarget is set both here and on the SceneToScene of _GM_sceneToscene, the camera
 * starts at targetObject's pose and, after 1.5 seconds of level time, eases back to the pose it
 * had at Start.
 */
using UnityEngine;

public class CameraTargetToBall : MonoBehaviour
{
	public bool moveFromTarget;
	public float speed = 1.5f;
	public Transform targetObject;
	private Vector3 cameraOrigPosition;
	private Quaternion cameraOrigRotation;
	public void Start() {
		if (moveFromTarget) moveFromTarget = (GameObject.Find("_GM_sceneToscene").GetComponent<SceneToScene>()).moveFromTarget;
		if (moveFromTarget) SmoothGoBack();
	}

	public void Update() {
		if (Time.timeSinceLevelLoad > 1.5f) {
			if (moveFromTarget) {
				// Lerping by deltaTime covers a fraction of the remaining gap each frame, so the
				// camera slows as it nears its pose instead of arriving at a set time.
				transform.position = Vector3.Lerp(transform.position, cameraOrigPosition, Time.deltaTime);
				transform.rotation = Quaternion.Slerp(transform.rotation, cameraOrigRotation, Time.deltaTime);
			}
		}
	}

	public void SmoothGoBack() {
		if (moveFromTarget) {
			cameraOrigPosition = transform.position;
			cameraOrigRotation = transform.rotation;
			transform.position = targetObject.transform.position;
			transform.rotation = targetObject.transform.rotation;
			(GameObject.Find("_GM_sceneToscene").GetComponent<SceneToScene>()).moveFromTarget = false;
		}
	}
}
