/*
 * Shows one of three hint boxes chosen by step, which only moves forward. controlSteps sets step 1
 * to 2 once the lopta component on "lopta.HQ" reports duringKick. It sets step 2 to 3 once the
 * GameController on "_GM" has zero numberOfKicks, also showing the "sipka-two" renderer that Start
 * hid.
 */
using System;
using UnityEngine;

[System.Serializable]
public class TutorialMultishot : MonoBehaviour
{
	public string textOne;
	public string textTwo;
	public string textThree;
	
	public float timeControl = 3;
	public float lastControl;
	public int step;
	
	public Font bFont;
	public myGui myGui;
	
	public virtual void Start()
	{
		myGui = new myGui();
		myGui.setVar();
		step = 1;
		textOne = "<b>You have 3 tries \n\r to hit the targets.</b>";
		textTwo = "<b>You hate waiting? \n\r Touch on the other ball \n\r for next kick.</b>";
		textThree = "<b>All balls used? \n\r  try again.</b>";
		GameObject.Find("sipka-two").renderer.enabled = false;
	}
	
	public virtual void Update()
	{
		// lastControl starts at 0, so with timeControl 3 the first poll runs once Time.time
		// exceeds 3, then every 3 seconds.
		if (Time.time > (lastControl + timeControl))
		{
			lastControl = Time.time;
			controlSteps();
		}
	}
	
	public virtual void controlSteps()
	{
		if (((lopta)GameObject.Find("lopta.HQ").GetComponent(typeof(lopta))).duringKick && step == 1)
		{
			step = 2;
		}
		else if (((GameController)GameObject.Find("_GM").GetComponent(typeof(GameController))).numberOfKicks == 0 && step == 2 )
		{
			step = 3;
			GameObject.Find("sipka-two").renderer.enabled = true;
		}
	}
	
	public virtual void OnGUI()
	{
		// styles
		GUI.skin.label.font = GUI.skin.button.font = GUI.skin.box.font =  bFont;
		GUI.skin.box.alignment = TextAnchor.MiddleLeft;
		if (step == 1)
			GUI.Box(new Rect(Screen.width/2 - 200 * myGui.y, 90 * myGui.y, 400 * myGui.y, 100 * myGui.y), textOne + "");
		else if (step == 2)
			GUI.Box(new Rect(Screen.width/2 - 200 * myGui.y, 90 * myGui.y, 400 * myGui.y, 100 * myGui.y), textTwo + "");
		else if (step == 3)
			GUI.Box(new Rect(Screen.width/2 - 200 * myGui.y, 90 * myGui.y, 400 * myGui.y, 100 * myGui.y), textThree + "");	
	}
	
}
