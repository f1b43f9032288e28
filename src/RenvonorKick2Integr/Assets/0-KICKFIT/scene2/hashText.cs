/*
 * Returns the lowercase hex MD5 of the text's UTF-8 bytes.
 */
using System;
using System.Security.Cryptography;
using System.Text;

public class hashText
{
	public virtual string Md5Sum(string text)
	{
		return Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(text)));
	}
}
