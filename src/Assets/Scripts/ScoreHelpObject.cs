/*
 * Serializable holder for scene names and codes. emptyObject nulls the four strings but leaves
 * listScens unchanged. The class is not a MonoBehaviour, so Awake and Start run only if called
 * directly.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class ScoreHelpObject
{

	
	public Array listScens = new Array();
	public string nameOfScene;
	public string codeOfScene;
	public string sceneScriptName;
	public string nextScene;


	public  void Awake () {
		
	}
	
	public  void Start () {
		
	}

	public  void emptyObject (  ) {

		nameOfScene = null;
		codeOfScene = null;
		sceneScriptName = null;
		nextScene = null;
		
	}



	
}
