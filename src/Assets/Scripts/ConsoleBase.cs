/*
 * Connects the game to Facebook through the FB API. fbInit starts the chain: the Init callback
 * logs in, and a successful login asks for the profile. The other methods ask for friends, scores,
 * pictures and currency, and make payments. Each answer arrives through a callback that fills a
 * static cache, so every instance in every scene sees one login and one set of data. Getters and
 * the GUI drawing methods only read those caches, so they give null, 0 or nothing until the
 * answers have arrived.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Facebook;
using Facebook.MiniJSON;
using Array = UnityScript.Lang.Array;

public class ConsoleBase : MonoBehaviour {

	class ScoreRow {
		public string id;
		public string name;
		public int score;
	}

	/// <summary>
	/// Set true by pictureArrived one frame after getRandomFriend picks a target; nothing in this
	/// class sets it back to false.
	/// </summary>
	public static bool newTarget;
	public bool playerCanceled;
	public bool paymentSuccess;

	//one login serves every ConsoleBase of every scene
	static Dictionary<string, object> me;
	static List<object> friends = new List<object>();
	static List<ScoreRow> scores = new List<ScoreRow>();
	static Dictionary<string, Texture2D> photos = new Dictionary<string, Texture2D>();
	static List<object> mobilePricePoints = new List<object>();
	static string target;
	static string userCurrency;
	static double exchange = 1;
	/// <summary>
	/// The three package arrays are paired by index, and the loops run over packageCoins.Length, so
	/// the other two must be at least as long.
	/// </summary>
	static int[] packageCoins = { 100, 500, 1200, 3000 };
	static float[] packageDollars = { 0.99f, 3.99f, 7.99f, 14.99f };
	static string[] packagePrices = new string[4];
	/// <summary>
	/// After a paid coin package it holds the coins, the payment_id and the shown price string, in
	/// that order; it stays null until a payment succeeds.
	/// </summary>
	Array last;

	/// <summary>
	/// When the SDK is already initialized this returns before clearing anything, so a ConsoleBase
	/// in a later scene keeps the shared login and caches; otherwise the Init callback goes on to
	/// the login.
	/// </summary>
	public virtual void fbInit () {
		if (FB.IsInitialized)
			return;
		me = null;
		friends.Clear();
		scores.Clear();
		photos.Clear();
		target = null;
		userCurrency = null;
		// A fresh array rather than the old prices, so every price stays null until
		// GetPackagePrices runs again.
		packagePrices = new string[4];
		FB.Init(CallFBLogin);
	}

	public virtual void CallFBLogin () {
		FB.Login("email,user_friends,publish_actions", delegate (FBResult result) {
			// A refused login sets this true, and a later accepted login sets it back to false.
			playerCanceled = !FB.IsLoggedIn;
			if (FB.IsLoggedIn)
				FB.API("/me?fields=id,first_name,name,email,gender", HttpMethod.GET, delegate (FBResult r) { me = json(r); });
		});
	}

	/// <summary>
	/// On an error it logs and returns an empty dictionary, so callers' field lookups give null
	/// instead of throwing; the cast expects a JSON object at the top level.
	/// </summary>
	Dictionary<string, object> json (FBResult r) {
		if (r.Error != null) {
			Debug.Log("Facebook: " + r.Error);
			return new Dictionary<string, object>();
		}
		return (Dictionary<string, object>)Json.Deserialize(r.Text);
	}

	//null where a failed or partial answer lacks the field
	static object field (Dictionary<string, object> d, string name) {
		object value;
		return d != null && d.TryGetValue(name, out value) ? value : null;
	}

	/// <summary>
	/// Gives null before the /me answer arrives, and also when the answer lacks the field; for
	/// example, a profile without an email makes getUserEmail return null.
	/// </summary>
	string profile (string name) {
		return (string)field(me, name);
	}

	public virtual bool isLogIn () { return FB.IsLoggedIn; }
	public virtual string getUserID () { return profile("id"); }
	public virtual string getUserName () { return profile("first_name"); }
	public virtual string getFullUserName () { return profile("name"); }
	public virtual string getUserEmail () { return profile("email"); }
	public virtual string getUserGender () { return profile("gender"); }

	public virtual void loadFriendsData () {
		FB.API("/me/friends", HttpMethod.GET, delegate (FBResult r) {
			// An answer without data keeps the previous list; each friend's picture is then
			// requested.
			friends = (List<object>)field(json(r), "data") ?? friends;
			foreach (Dictionary<string, object> friend in friends)
				setUserPhoto((string)friend["id"]);
		});
		// The player's own picture is requested along with the friends.
		loadPhoto();
	}

	public virtual void setUserPhoto (string id) {
		// The id becomes a key only when its picture answer arrives, so later calls for that id
		// send no request.
		if (!photos.ContainsKey(id))
			FB.API("/" + id + "/picture", HttpMethod.GET, delegate (FBResult r) { photos[id] = r.Texture; });
	}

	public virtual Texture2D getPhoto (string id) {
		Texture2D photo;
		photos.TryGetValue(id, out photo);
		return photo;
	}

	public virtual Texture2D loadPhoto () {
		if (!FB.IsLoggedIn)
			return null;
		setUserPhoto(FB.UserId);
		return getPhoto(FB.UserId);
	}

	/// <summary>
	/// Picks a target only when there is none; it gives null with no friends, and also before the
	/// target's picture has arrived.
	/// </summary>
	public virtual Texture2D friendPhoto () {
		if (target == null)
			getRandomFriend();
		return target == null ? null : getPhoto(target);
	}

	public virtual string getFriendID () { return target; }

	/// <summary>
	/// The loop keeps drawing until the id differs from the current target. With no target, the
	/// first draw is accepted. With target A and friends A and B, it draws until it gets B. With
	/// only one friend who is already the target, the loop never runs and the same friend stays.
	/// </summary>
	public virtual void getRandomFriend () {
		if (friends.Count == 0)
			return;
		string id = target;
		while (id == target && (target == null || friends.Count > 1))
			id = (string)((Dictionary<string, object>)friends[Random.Range(0, friends.Count)])["id"];
		target = id;
		setUserPhoto(id);
		// StartCoroutine runs only while this component's object is active.
		StartCoroutine(pictureArrived());
	}

	//as a downloaded picture would, the new target is announced a frame later
	IEnumerator pictureArrived () {
		yield return null;
		newTarget = true;
	}

	/// <summary>
	/// Replaces the cache only on an answer that has data, so a failed request keeps the old rows.
	/// Rows are sorted best first, for example 2310, 1840, then 950.
	/// </summary>
	public virtual void QueryScores () {
		FB.API("/app/scores", HttpMethod.GET, delegate (FBResult r) {
			List<object> data = (List<object>)field(json(r), "data");
			if (data == null)
				return;
			scores = new List<ScoreRow>();
			foreach (Dictionary<string, object> d in data) {
				Dictionary<string, object> user = (Dictionary<string, object>)d["user"];
				ScoreRow row = new ScoreRow();
				row.id = (string)user["id"];
				row.name = (string)user["name"];
				// Convert.ToInt32 is used because the parsed JSON gives a number as a long or a
				// double, not an int.
				row.score = System.Convert.ToInt32(d["score"]);
				scores.Add(row);
				setUserPhoto(row.id);
			}
			scores.Sort(delegate (ScoreRow a, ScoreRow b) { return b.score.CompareTo(a.score); });
		});
	}

	/// <summary>
	/// Gives 0 when the player has no row, or before QueryScores has answered.
	/// </summary>
	public virtual int getPlayerHighScore () {
		foreach (ScoreRow row in scores)
			if (row.id == FB.UserId)
				return row.score;
		return 0;
	}

	public virtual void saveScoreOnFb (int score) {
		Dictionary<string, string> form = new Dictionary<string, string>();
		form["score"] = score.ToString();
		// After the post, the scores are asked for again, so the sheets show the new score.
		FB.API("/me/scores", HttpMethod.POST, delegate (FBResult r) { QueryScores(); }, form);
	}

	//rows: position, picture, name and score, best first
	void drawScores (float left, float top, float rowHeight, int rows, float nameWidth, float x, float y) {
		for (int i = 0; i < scores.Count && i < rows; i++) {
			ScoreRow row = scores[i];
			float rowTop = top + i * rowHeight;
			GUI.Label(new Rect(left * x, rowTop * y, 30 * x, rowHeight * y), (i + 1) + ".");
			Texture2D photo = getPhoto(row.id);
			if (photo)
				GUI.DrawTexture(new Rect((left + 30) * x, rowTop * y, (rowHeight - 2) * x, (rowHeight - 2) * y), photo);
			GUI.Label(new Rect((left + 32 + rowHeight) * x, rowTop * y, nameWidth * x, rowHeight * y), row.name);
			GUI.Label(new Rect((left + 32 + rowHeight + nameWidth) * x, rowTop * y, 80 * x, rowHeight * y), "<b>" + row.score + "</b>");
		}
	}

	public virtual void getMenuScoreSheet (float x, float y, Vector2 scroll) {
		// Draws at most six rows, moved by the scroll offset.
		drawScores(413 + scroll.x, 80 + scroll.y, 30, 6, 70, x, y);
	}

	public virtual void getScoreSheet (float x, float y) {
		GUI.Label(new Rect(10 * x, 50 * y, 780 * x, 30 * y), "Hit friend: best scores of you and your friends");
		drawScores(10, 85, 26, 9, 300, x, y);
	}

	public virtual void onChallengeClicked () {
		FB.AppRequest("Kick a ball at me in Football Kicks!", "Invite friends", delegate (FBResult r) {
			if (r.Error == null)
				Debug.Log("Invitation sent: " + r.Text);
			else
				Debug.Log("Invitation not sent: " + r.Error);
		});
	}

	/// <summary>
	/// The image field carries the texture's name, not its pixels.
	/// </summary>
	void upload (Texture2D photo) {
		Dictionary<string, string> form = new Dictionary<string, string>();
		form["message"] = "Football Kicks";
		form["image"] = photo.name;
		FB.API("/me/photos", HttpMethod.POST, delegate (FBResult r) { Debug.Log("Photo added to album: " + r.Text); }, form);
	}

	public virtual IEnumerator addPhotoOnAlbum (Texture2D photo) {
		// Waiting for the end of the frame lets the upload happen after the frame's rendering.
		yield return new WaitForEndOfFrame();
		upload(photo);
	}

	public virtual IEnumerator TakeScreenshot () {
		// ReadPixels must run after rendering has finished, or it captures an incomplete frame.
		yield return new WaitForEndOfFrame();
		Texture2D screen = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		screen.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		screen.Apply();
		upload(screen);
	}

	public virtual void GetUserCurrency () {
		FB.API("/me?fields=currency", HttpMethod.GET, delegate (FBResult r) {
			Dictionary<string, object> currency = (Dictionary<string, object>)field(json(r), "currency");
			if (currency == null)
				return;
			userCurrency = (string)currency["user_currency"];
			// Only updates the cache; prices change only when GetPackagePrices runs after this
			// answer. Until then the factor is 1.
			exchange = System.Convert.ToDouble(currency["currency_exchange_inverse"]);
		});
	}

	public virtual string getUserCurrency () { return userCurrency; }

	/// <summary>
	/// Each price is the dollar price times the exchange factor, with two decimals and a dot. For
	/// example, 3.99 × 0.9 = 3.591 gives "3.59", and at factor 1 it stays "3.99".
	/// </summary>
	public virtual void GetPackagePrices () {
		for (int i = 0; i < packageCoins.Length; i++)
			packagePrices[i] = (packageDollars[i] * exchange).ToString("0.00", CultureInfo.InvariantCulture);
	}

	public virtual void GetMobilePricePoints () {
		FB.API("/me?fields=payment_mobile_pricepoints", HttpMethod.GET, delegate (FBResult r) {
			// The nested lookups accept a missing level, because field returns null for a null
			// dictionary; a missing list keeps the previous one.
			mobilePricePoints = (List<object>)field((Dictionary<string, object>)field(json(r), "payment_mobile_pricepoints"), "pricepoints") ?? mobilePricePoints;
		});
	}

	public virtual void shopMenuCoins (Vector2 mg, Vector2 pbb) {
		for (int i = 0; i < packageCoins.Length; i++) {
			float left = 55 + pbb.x + i * 175;
			GUI.Box(new Rect(left * mg.x, (180 + pbb.y) * mg.y, 165 * mg.x, 200 * mg.y), packageCoins[i] + " Coins");
			// A price that has not been computed yet, and an unknown currency, print as empty text
			// in the label.
			if (GUI.Button(new Rect((left + 20) * mg.x, (320 + pbb.y) * mg.y, 125 * mg.x, 40 * mg.y), "Buy " + packageCoins[i] + " for " + packagePrices[i] + " " + userCurrency))
				buyCoins(i);
		}
	}

	void buyCoins (int i) {
		// The product is "coins" plus the amount, for example "coins500"; only an answer
		// containing status counts as paid.
		FB.Canvas.Pay("coins" + packageCoins[i], "purchaseitem", 1, delegate (FBResult r) {
			Dictionary<string, object> payment = json(r);
			if (!payment.ContainsKey("status")) {
				Debug.Log("Payment not made: " + field(payment, "error_message"));
				return;
			}
			last = new Array();
			last.Add(packageCoins[i]);
			last.Add(payment["payment_id"]);
			last.Add(packagePrices[i]);
			// Nothing in this class clears this flag after a purchase.
			paymentSuccess = true;
		});
	}

	public virtual void buySubscription (int amount, int months) {
		// The product names the amount and the months, for example "membership5x3" for 5 over 3
		// months; the result is only logged.
		FB.Canvas.Pay("membership" + amount + "x" + months, "create_subscription", 1, delegate (FBResult r) {
			Dictionary<string, object> payment = json(r);
			Debug.Log(payment.ContainsKey("status") ? "Membership paid: " + payment["payment_id"] : "Membership not paid: " + field(payment, "error_message"));
		});
	}

	public virtual Array getLast () { return last; }
}
