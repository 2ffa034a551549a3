// Stand-in for the Unity Ads video ad service (UnityEngine.Advertisements): a plain one with no
// ads. It is supported and ready once initialized; Show answers its callback on a later frame, with
// Finished unless the person running the game sets another result (ADS_RESULT=Skipped or Failed).
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isSupported = true;
		public static bool isInitialized;

		public static void Initialize(string gameId, bool testMode)
		{
			isInitialized = true;
		}

		public static bool IsReady(string placementId)
		{
			return isInitialized;
		}

		public static void Show(string placementId, ShowOptions options)
		{
			ShowResult result;
			if (!Enum.TryParse(Environment.GetEnvironmentVariable("ADS_RESULT"), out result))
				result = ShowResult.Finished;
			Debug.Log("Advertisement: " + placementId + " shown, " + result);
			Engine.Later(() => options.resultCallback(result));
		}
	}
}
