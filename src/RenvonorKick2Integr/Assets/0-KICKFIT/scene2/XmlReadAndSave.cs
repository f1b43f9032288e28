/*
 * Reads the level list once in Awake and answers queries on it: the locations in first-seen order
 * without duplicates, the levels of one location, and for a scene name its script name, position
 * code, name and next scene. getScene builds these from level i.
 */
using System.Collections.Generic;
using UnityEngine;
using Array = UnityScript.Lang.Array;

[System.Serializable]
public class XmlReadAndSave : MonoBehaviour
{
	private LevelsContainer lc;

	public virtual void Awake()
	{
		lc = LevelsContainer.LoadFromText((Resources.Load("levels") as TextAsset).text);
	}

	public virtual Array getLocation()
	{
		Array locations = new Array();
		List<string> found = new List<string>();
		foreach (Level level in lc.Levels)
		{
			if (!found.Contains(level.Location))
			{
				found.Add(level.Location);
				locations.Add(level.Location);
			}
		}
		return locations;
	}

	public virtual Array getScenesByLocation(string loc)
	{
		Array scenes = new Array();
		for (int i = 0; i < lc.Levels.Count; i++)
		{
			if (lc.Levels[i].Location == loc)
				scenes.Add(getScene(i));
		}
		return scenes;
	}

	public virtual Array getSceneInfo(string sceneName)
	{
		for (int i = 0; i < lc.Levels.Count; i++)
		{
			if (lc.Levels[i].Scena == sceneName)
			{
				ScoreHelpObject scene = getScene(i);
				return new string[] { scene.sceneScriptName, scene.codeOfScene, scene.nameOfScene, scene.nextScene };
			}
		}
		// An unknown scene gets code "0", its own name and an empty script name and next scene.
		return new string[] { "", "0", sceneName, "" };
	}

	public virtual ScoreHelpObject getScene(int i)
	{
		ScoreHelpObject scene = new ScoreHelpObject();
		scene.nameOfScene = lc.Levels[i].Name;
		scene.codeOfScene = lc.Levels[i].lvlPositonId.ToString();
		scene.sceneScriptName = lc.Levels[i].Scena;
		// Next is the following level's scene, so with 10 levels, i = 9 gets an empty string.
		scene.nextScene = i + 1 < lc.Levels.Count ? lc.Levels[i + 1].Scena : "";
		return scene;
	}
}
