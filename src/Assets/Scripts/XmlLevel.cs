/*
 * Reads level data from the "levels" text asset and sums it up into the shared profile. firstLoad
 * stores the asset levels in SceneToScene; setLevelData adds the asset levels that saved data
 * lacks; xmlProcessing rebuilds the profile's totals from a level list.
 */
using UnityEngine;

public class XmlLevel : MonoBehaviour
{
	public virtual LevelsContainer assetLevels()
	{
		return LevelsContainer.LoadFromText(((TextAsset)Resources.Load("levels")).text);
	}

	public virtual void firstLoad()
	{
		SceneToScene.Instance().lc = assetLevels();
	}

	public virtual LevelsContainer setLevelData(LevelsContainer data)
	{
		LevelsContainer asset = assetLevels();
		// Only entries past the saved count are appended: with 5 saved and 7 in the asset, asset
		// levels 5 and 6 are added. Saved entries stay as they are, and a longer saved list is
		// left unchanged.
		for (int i = data.Levels.Count; i < asset.Levels.Count; i++)
			data.Levels.Add(asset.Levels[i]);
		return data;
	}

	public virtual void xmlProcessing(LevelsContainer lc)
	{
		PlayerProfile pp = SceneToScene.Instance().pp;
		// Totals are zeroed and locations cleared first, so a second call does not count anything
		// twice.
		pp.lvlDone = 0;
		pp.openLevels = 0;
		pp.closeLevels = 0;
		pp.sumBestScore = 0;
		pp.scoreForAllTime = 0;
		pp.userAllplayed = 0;
		pp.userAllsuccess = 0;
		pp.locations.Clear();
		foreach (Level level in lc.Levels)
		{
			PPlocation location = null;
			foreach (PPlocation known in pp.locations)
				if (known.locationName == level.Location)
					location = known;
			if (location == null)
			{
				location = new PPlocation();
				location.locationName = level.Location;
				pp.locations.Add(location);
			}
			location.numberOfLevel++;
			if (level.userAllsuccess > 0)
			{
				pp.lvlDone++;
				location.succesLevels++;
			}
			if (level.open == 1)
			{
				pp.openLevels++;
				location.locationOpen = true;
				// Each open level overwrites these, so the continue point is the last open level
				// in list order.
				pp.continueScene = level.Scena;
				pp.continueSceneName = level.Name;
				pp.continuelvlPositonId = level.lvlPositonId;
			}
			else
				pp.closeLevels++;
			pp.sumBestScore += level.userBestScore;
			pp.scoreForAllTime += level.userAllScore;
			pp.userAllplayed += level.userAllplayed;
			pp.userAllsuccess += level.userAllsuccess;
		}
		pp.waitForXml = false;
	}
}
