// Stand-in for the SocialConnector share plug-in: prints what the phone's share sheet would get.
using System;

namespace SocialConnector {
	public static class SocialConnector {
		public static void Share(string text, string url, string textureUrl) =>
			Console.WriteLine($"[share] text: {text} | link: {url} | picture: {textureUrl}");
	}
}
