/*
 * Handles contact between scene objects for a physics game. It marks targets as hit, spawns a hit
 * effect, plays sounds, and reports hits, failures and score to the GameController found on the
 * "_GM" object. Each collision or trigger callback first updates the hit state. It then passes the
 * other object to collisionGameObject, which records both object types and calls collManager.
 * collManager acts on those types and then clears them. The types are compared as strings, with
 * "lopta" and "detargetKiller" having special meaning. The GameController's gameSoundController
 * value of "ok" gates the fail and target reports.
 */
using UnityEngine;

[System.Serializable]
public class ForAllObjects : MonoBehaviour
{
	
	public bool isTarget = false;  //Targets
	public bool isDeTarget = false;  //Detargets
	/// <summary>
	/// Set once by any of the hit paths and never cleared here; once true, it stops further hit
	/// effects and hides the highlighter.
	/// </summary>
	public bool isTargetHit = false;
	
	/// <summary>
	/// When set, only a collider with this name counts as a hit. A value named "MoveOutTrigger"
	/// means the hit is instead registered when the object leaves that trigger.
	/// </summary>
	public Transform hitOn;
	
	public string objectTypePrimary = "Default"; //Primary object type default
	
	public int koliziaSkoreLow; //low points
	public int koliziaSkoreHight; //hight points
	
	public AudioClip koliziaZvuk; //collizion music
	public AudioClip bodyZvuk; //point music
	public AudioClip bodyZvukWin; //win music
	public AudioClip bodyZvukFail; //detarget music
	
	/// <summary>
	/// Holds the type string of the other object during one collisionGameObject call. koliziaKto
	/// holds this object's type. Both are compared with object.Equals, which gives string value
	/// equality, and collManager resets both to "".
	/// </summary>
	private object koliziaSkym;
	private object koliziaKto;
	private object koliziaKtoLast;
	private object koliziaSkymLast;
	
	private object koliziaTyp;	//collision kind
	
	/// <summary>
	/// Relative collision speed from OnCollisionEnter, or 0 after a trigger. collManager only
	/// awards score when it is above 1, so triggers never score.
	/// </summary>
	private float colisionPowerForPoint;
	
	public GameObject highlighter;
	
	public GameObject highlighterHitOn;
	
	public float scrollSpeed = 0.1f;
	
	public virtual void Start ()
	{
		if (string.IsNullOrEmpty(objectTypePrimary)) objectTypePrimary = "Default";
	}
	
	public virtual void Update ()
	{
		// Fallback for targets with a rigidbody but no hitOn: moving faster than 50 units per
		// second counts as a hit even without contact.
		if (isTarget && !isTargetHit && rigidbody != null && hitOn == null)
		{
			if (rigidbody.velocity.magnitude > 50)
				isTargetHit = true;
		}
		else
		{
			if (hitOn != null && hitOn.name == "MoveOutTrigger")
			{
			}
		}
		
		if (highlighter != null)
			if (isTarget && !isTargetHit)
			{
				// The offset grows with the time since start and scrolls the highlighter texture
				// vertically. With scrollSpeed 0.1, it reaches -1 after 10 seconds, one full
				// texture repeat.
				float offset = Time.time * scrollSpeed * -1;
                highlighter.renderer.material.SetTextureOffset ("_MainTex", new Vector2(0, offset));
			}
			else if (isTarget && isTargetHit)
			{
				if (highlighter.renderer.enabled)
					highlighter.renderer.enabled = false;
			}
	}
	
	public virtual void collisionGameObject (GameObject other, string type)
	{
		koliziaTyp = type;
		
		// Only objects that also carry ForAllObjects are handled; contacts with anything else are
		// ignored.
		ForAllObjects Skym  = (ForAllObjects)other.GetComponent(typeof(ForAllObjects));
		
		if (Skym) {
			// The audio property needs an AudioSource on this object, so one is added on the first
			// handled contact.
			if (GetComponent(typeof(AudioSource )) == null) gameObject.AddComponent(typeof(AudioSource ));
			
			koliziaSkym = Skym.objectTypePrimary;
			koliziaKto = objectTypePrimary;
			
			audio.PlayOneShot (koliziaZvuk);
			
			if (((GameController)GameObject.Find("_GM").GetComponent(typeof(GameController))).gameSoundController == "ok")
			{
				// A ball touching a target while the state is still "ok" switches it to "fail".
				// Only the trigger path reports targetControll here.
				if (object.Equals(koliziaKto, "lopta") && Skym.isTarget)
				{
					((GameController)GameObject.Find("_GM").GetComponent(typeof(GameController))).gameSoundController = "fail"; /////		FAIL!		/////
					if (type == "OnTrigerEnter")  StartCoroutine(((GameController)GameObject.Find("_GM").GetComponent(typeof(GameController))).communicator("targetControll"    , "", "forAllObject.collisionGameObject.OnTrigerEnter")); //FAILTARGET
				}
				else
				{
					// A target hit within the first 1.5 seconds after the level loads is not
					// reported here, which ignores contacts from objects settling at spawn.
					if (Skym.isTarget && !(Time.timeSinceLevelLoad <= 1.5f)) StartCoroutine (((GameController)GameObject.Find("_GM").GetComponent(typeof(GameController))).communicator ("targetControll", "", "forAllObject.collisionGameObject s cielom")); // TARGET HIT!!!!!!!
				}
				// A detarget hit by the ball or a detargetKiller plays the fail sound, reports
				// "fail" and locks the state to "fail".
				if (object.Equals(koliziaKto, "lopta") || object.Equals(koliziaKto, "detargetKiller"))
				{
					if (Skym.isDeTarget){
						audio.PlayOneShot(bodyZvukFail);
						StartCoroutine(((GameController)GameObject.Find("_GM").GetComponent( typeof(GameController))).communicator("fail", "", "forAllObject.collisionGameObject.detargetHit")); /////		DE TARGET!!!!		/////
						((GameController)GameObject.Find("_GM").GetComponent(typeof(GameController))).gameSoundController = "fail";
					}
				}
			}
	
			// This runs whenever the other object has ForAllObjects, even when the state is no
			// longer "ok".
			collManager();
		}
	}
	
	public virtual void timeToEffect (Vector3 colPosition)
	{
		if (((GameController)GameObject.Find("_GM").GetComponent(typeof(GameController))).hitEffect)
		{
			// The effect appears one unit above the contact object's position; nothing is spawned
			// if no hitEffect prefab is assigned.
			GameObject hitEffect = (GameObject)Instantiate(((GameController)GameObject.Find("_GM").GetComponent(typeof(GameController))).hitEffect);
			
			hitEffect.transform.position = new Vector3 (colPosition.x, colPosition.y + 1, colPosition.z);
		}
	}
	
	public virtual void collManager ()
	{
		// The same contact can also be reported from collisionGameObject, so one ball hit on a
		// target may send targetControll more than once.
		if (isTarget) if (object.Equals(koliziaSkym, "lopta") || object.Equals(koliziaKto, "lopta")) StartCoroutine(((GameController)GameObject.Find("_GM").GetComponent(typeof(GameController))).communicator("targetControll"  , "", "forAllObject.isTarget"));  //TARG
		if (isDeTarget) if (object.Equals(koliziaSkym, "lopta") || object.Equals(koliziaKto, "lopta")) StartCoroutine(((GameController)GameObject.Find("_GM").GetComponent(typeof(GameController))).communicator("fail"  , "", "forAllObject.isDeTarget"));  //DE TARG
		
		if (colisionPowerForPoint > 1)
			if (object.Equals(koliziaSkym, "lopta") ||  object.Equals(koliziaKto, "lopta")) GameController.changeScore (koliziaSkoreHight);
		
		// The types are saved as the last pair, then cleared so a later call cannot act on stale
		// values.
		koliziaKtoLast = koliziaKto;
		koliziaSkymLast = koliziaSkym;
		koliziaKto = "";
		koliziaSkym = "";
	}
	
	public virtual void OnCollisionEnter (Collision collision)
	{
		colisionPowerForPoint = collision.relativeVelocity.magnitude;
		
		if (isTarget)
		{
			
			if (hitOn == null){
				// Without hitOn, a collision only counts above a relative speed of 2. With hitOn
				// set, any speed counts, but the name must match.
				if (collision.relativeVelocity.magnitude > 2){
					// The hit effect only spawns on the first hit; isTargetHit is still set on
					// every qualifying contact.
					if (!isTargetHit) timeToEffect(collision.gameObject.transform.position);
					isTargetHit = true;
				}
			}
			else
			if(hitOn != null && collision.gameObject.transform.name == hitOn.name)
			{
				if (!isTargetHit) timeToEffect(collision.gameObject.transform.position);
				isTargetHit = true;
			}
		}
		collisionGameObject(collision.gameObject, "OnCollisionEnter");
	}
	
	public virtual void OnCollisionExit (Collision collision)
	{
	}
	
	public virtual void OnCollisionStay (Collision collision)
	{
	}

	public virtual void  OnTriggerEnter (Collider other){
	  colisionPowerForPoint = 0; //a trigger has no collision strength
	  if (isTarget)
	  {
		  // A target without hitOn is marked hit on any trigger entry, but unlike a collision, no
		  // hit effect is spawned.
		  if (hitOn == null){
			  isTargetHit = true;
		  }
		  else
		  {
			 if(hitOn != null && hitOn.name != "MoveOutTrigger"){
				   if (other.gameObject.transform.name == hitOn.name){
						if (!isTargetHit) timeToEffect(other.gameObject.transform.position);
						isTargetHit = true;
					}
			  }
		  }
	  }
	  collisionGameObject (other.gameObject, "OnTrigerEnter");
	}

	public virtual  void OnTriggerExit (Collider collision){
		// Checks the name of the trigger being left and does not check isTarget, so any object
		// with this component becomes hit on leaving MoveOutTrigger.
		if (collision.name == "MoveOutTrigger"){
			if (!isTargetHit) timeToEffect(collision.gameObject.transform.position);
			isTargetHit = true;
		}
	}
}
