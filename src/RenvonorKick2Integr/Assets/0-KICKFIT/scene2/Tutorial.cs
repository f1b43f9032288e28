/*
 * Steps through a short tutorial from Update once Time.time passes 2 seconds, with tutorialStep
 * starting at 2. Step 2 becomes 3, and the same call starts getAnimation, which plays "zoom_palec"
 * on lopticka and raises the step again after 2 seconds. At step 4, tutorialRun is cleared and
 * Update stops calling tutorialSteps.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class Tutorial : MonoBehaviour
{
	public GameObject lopticka;
	public GameObject palecL;
	public float startTutorialTime = 5;
	private GameObject tablet;
	private bool tutorialRun = true;
	private int tutorialStep = 2;
	private int animationType = 1;
	
	public lopta loptaScript;
	public string nextScene;
	public string nameOfScene;
	public string codeOfScene;
	  
	public virtual void Update()
	{
  		if (tutorialRun)
  		{
  			if (Time.time <= 2)
  				return;
  			tutorialSteps();
  		}
  	}
  	
  	public virtual void tutorialSteps()
  	{
  		if (tutorialStep == 2)
  			volumeUp();
  		
  		if (tutorialStep == 3)	
			StartCoroutine(getAnimation(1));	
		
		if (tutorialStep == 4)	
			stopSteps();	
  	}
  	
  	public virtual void volumeUp()
  	{
  		tutorialStep++;
  	}
  	
  	public virtual IEnumerator getAnimation(int animType)
  	{
	  	lopticka.animation.Play("zoom_palec");
		yield return new WaitForSeconds(2);
		tutorialStep++;
  	}
  	
  	public virtual void stopSteps()
  	{
  		tutorialRun = false;
  	}
}
