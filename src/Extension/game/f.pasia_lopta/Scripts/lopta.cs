/*
 * Kickable ball. When the mouse goes down, Update casts a ray from the main camera and marks a
 * press if the ray hits this object. On release, if pressed, kickable and not already kicking, it
 * pushes the rigidbody by the swipe and starts _GM's GameController communicator with "nextBall".
 * setStart puts back the pose that Start recorded and resets the kick flags, reporting "setStart"
 * unless start is true.
 */
using UnityEngine;

[System.Serializable]
public class lopta : MonoBehaviour
{
	public bool canKick = true;
	public bool duringKick;
	public float force = 2;
	private bool pressed;
	private Vector3 pressPosition;
	private Vector3 startPosition;
	private Quaternion startRotation;

	public virtual void Start()
	{
		startPosition = transform.position;
		startRotation = transform.rotation;
	}

	public virtual void Update()
	{
		RaycastHit hit;
		if (Input.GetMouseButtonDown(0) && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) && hit.transform == transform)
		{
			pressed = true;
			pressPosition = Input.mousePosition;
		}
		if (Input.GetMouseButtonUp(0))
		{
			if (pressed && canKick && !duringKick)
			{
				Vector3 swipe = Input.mousePosition - pressPosition;
				// A swipe of (100, 50) with force 2 pushes (200, 100, 100), so a vertical swipe
				// drives both height and depth.
				rigidbody.AddForce(new Vector3(swipe.x, swipe.y, swipe.y) * force);
				duringKick = true;
				StartCoroutine(gameController().communicator("nextBall", "", "lopta.kick"));
			}
			pressed = false;
			canKick = true;
		}
	}

	public virtual void setStart(bool start)
	{
		transform.position = startPosition;
		transform.rotation = startRotation;
		rigidbody.velocity = Vector3.zero;
		duringKick = false;
		canKick = true;
		if (!start)
			StartCoroutine(gameController().communicator("setStart", "", "lopta.setStart"));
	}

	public virtual GameController gameController()
	{
		return (GameController)GameObject.Find("_GM").GetComponent(typeof(GameController));
	}
}
