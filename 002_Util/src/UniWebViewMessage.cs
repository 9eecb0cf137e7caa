/*
 * Splits a raw web view message of the form path?key=value&key=value into its path and a table of
 * URL-unescaped arguments.
 */
using UnityEngine;

public struct UniWebViewMessage
{
	public string rawMessage
	{
		get;
		private set;
	}

	public string path
	{
		get;
		private set;
	}

	public SafeDictionary<string, string> args
	{
		get;
		private set;
	}

    public UniWebViewMessage(string rawMessage)
    {
		this.rawMessage = rawMessage;
		// Text after a second '?' is dropped; for example, "close?a=1" gives path "close" and a =
		// "1".
		string[] parts = rawMessage.Split("?"[0]);
		path = parts[0];
		args = new SafeDictionary<string, string>();

		if (parts.Length > 1)
		{
			string[] parameterStrings = parts[1].Split("&"[0]);

			foreach (var parameter in parameterStrings)
			{
				string[] para = parameter.Split("="[0]);
				// A pair with no '=' is skipped, and text after a second '=' is dropped.
				if (para.Length > 1)
				{
					args[para[0]] = WWW.UnEscapeURL(para[1]);
				}
			}
		}
    }
}
