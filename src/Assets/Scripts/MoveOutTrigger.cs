/*
 * Component whose Start, Update and Main are all empty, so attaching it adds no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class MoveOutTrigger : MonoBehaviour{

	public virtual void Start () {
	}
	
	public virtual void Update () {
	
	}
	
	public virtual void Main () {
	}
}
