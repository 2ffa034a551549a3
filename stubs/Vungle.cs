// Stand-in for the Vungle video ad service: a plain one with no ads. An ad counts as available
// only when the person running the game sets VUNGLE_AVAILABLE=true; the calls print what they
// were asked.
using System;
using UnityEngine;

public static class Vungle
{
	public static bool isAdvertAvailable()
	{
		return Environment.GetEnvironmentVariable("VUNGLE_AVAILABLE") == "true";
	}

	public static void playAd(bool incentivized, string user, int orientation)
	{
		Debug.Log("Vungle: playAd incentivized=" + incentivized + " orientation=" + orientation);
	}

	public static void setSoundEnabled(bool isEnabled)
	{
		Debug.Log("Vungle: setSoundEnabled " + isEnabled);
	}
}
