using System;
using System.Text;

/// <summary>
/// The config server sends its JSON as base64 text of UTF-8.
/// </summary>
public class Base64Codec
{
	public static string DecodeBase64(string text)
	{
		return Encoding.UTF8.GetString(Convert.FromBase64String(text));
	}
}
