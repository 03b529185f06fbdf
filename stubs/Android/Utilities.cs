// Stand-in for the Android plug-in's utilities: a device opening a link.
using System;

namespace com.belsafen.tech.util
{
	public class Utilities
	{
		/* Prints the link and answers whether it is an absolute URI. */
		public static bool openUrl(string url)
		{
			Console.WriteLine("Open URL: " + url);
			return Uri.IsWellFormedUriString(url, UriKind.Absolute);
		}
	}
}
