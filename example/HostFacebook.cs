/*
 * Points the Facebook library at people.txt beside the program and sets its login answer.
 */
using System;
using System.IO;
using Facebook;

public static partial class Host
{
	static partial void SetUpFacebook()
	{
		FB.Reset(Path.Combine(AppContext.BaseDirectory, "people.txt"));
	}

	static partial void SetLogin(bool accept)
	{
		FB.AcceptLogin = accept;
	}
}
