/*
 * Totals that XmlLevel.xmlProcessing rebuilds over all levels, the last open level as the continue
 * point, and per-location tallies; locations starts as an empty list.
 */
using System.Collections.Generic;

[System.Serializable]
public class PlayerProfile
{
	public bool waitForXml;
	public int lvlDone;
	public int openLevels;
	public int closeLevels;
	public int sumBestScore;
	public int scoreForAllTime;
	public int userAllplayed;
	public int userAllsuccess;
	public string continueScene;
	public string continueSceneName;
	public int continuelvlPositonId;
	public List<PPlocation> locations = new List<PPlocation>();
}
