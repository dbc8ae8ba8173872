// Stand-in for the Facebook share service (not rebuilt here): writes what would be posted to
// standard output.
using System;

namespace Facebook.Unity
{
	public static class FB
	{
		public static void ShareLink(string contentTitle, string contentDescription)
		{
			Console.WriteLine("Facebook post: " + contentTitle + ": " + contentDescription);
		}
	}
}
