/*
 * Scale factors against an 800×480 layout, with fs the smaller one: a 1280×720 screen gives x 1.6,
 * y 1.5 and fs 1.5.
 */
using UnityEngine;

[System.Serializable]
public class myGui
{
	public float x;
	public float y;
	public float fs;

	public virtual void setVar()
	{
		x = Screen.width / 800f;
		y = Screen.height / 480f;
		fs = x < y ? x : y;
	}
}
