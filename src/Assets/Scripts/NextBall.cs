/*
 * When the object named lopta.HQ enters this trigger, waits waitTime seconds, then calls
 * setStart(false) on that object's lopta component.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class NextBall : MonoBehaviour{
	
	public float waitTime;
	
	public virtual void OnTriggerEnter (Collider other) {
	if (other.name=="lopta.HQ")
	StartCoroutine(nextBall());
	
	} 
	public virtual IEnumerator nextBall() {	

	
	yield return new WaitForSeconds (waitTime);
	((lopta) GameObject.Find("lopta.HQ").GetComponent(typeof(lopta))).setStart(false);
	} 
	
	public virtual void Main () {
	}
}
