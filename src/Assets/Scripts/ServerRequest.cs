using System.Collections;
using UnityEngine;
using Array = UnityScript.Lang.Array;

public class ServerRequest : MonoBehaviour
{
	/// <summary>
	/// Static, so one address serves every instance, and it must be set before any send.
	/// </summary>
	public static string url;
	public string type;
	public string response;
	public bool error;
	public bool inUse;

	public virtual IEnumerator SaveRequest(Array a)
	{
		WWWForm form = newForm("save", "id", SceneToScene.Instance().player.facebookID);
		form.AddField("player", (string)a[0]);
		form.AddField("levels", (string)a[1]);
		return send(form);
	}

	public virtual IEnumerator LoadRequest()
	{
		return send(newForm("load", "id", SceneToScene.Instance().player.facebookID));
	}

	public virtual IEnumerator request(string text)
	{
		return send(newForm("pay", "text", text));
	}

	public virtual IEnumerator statRequest(string statType)
	{
		return send(newForm("stat", "text", statType));
	}

	public virtual IEnumerator WwwRequest(string text)
	{
		return send(newForm("compare", "text", text));
	}

	public virtual WWWForm newForm(string action, string field, string text)
	{
		WWWForm form = new WWWForm();
		form.AddField("action", action);
		form.AddField(field, text);
		return form;
	}

	public virtual IEnumerator send(WWWForm form)
	{
		inUse = true;
		WWW www = new WWW(url, form);
		yield return www;
		error = !string.IsNullOrEmpty(www.error);
		response = error ? www.error + " " + www.text : www.text;
		inUse = false;
	}
}
