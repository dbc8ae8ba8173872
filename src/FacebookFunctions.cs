using Facebook.Unity;
using UnityEngine;

/// <summary>
/// Shares the player's score on Facebook.
/// </summary>
public class FacebookFunctions : MonoBehaviour
{
	public void ShareToFB(string score)
	{
		FB.ShareLink("New score", "I just scored " + score + " points!");
	}
}
