/*
 * Shop entry; the constructor loads img from Resources by name as a Texture2D, leaving it null
 * when nothing of that type is found.
 */
using UnityEngine;

[System.Serializable]
public class shopItem
{
	public int type;
	public int numCoins;
	public string title;
	public string subTitle;
	public Texture2D img;
	public int quantity;

	public shopItem(int type, int numCoins, string title, string subTitle, string imageName, int quantity)
	{
		this.type = type;
		this.numCoins = numCoins;
		this.title = title;
		this.subTitle = subTitle;
		img = (Texture2D)Resources.Load(imageName, typeof(Texture2D));
		this.quantity = quantity;
	}
}
