/*
 * Fetches an install referrer string from a Java class through Unity's Android bridge and caches
 * it in PlayerPrefs, which ReferralSource reads back.
 */
using System.Text;
using UnityEngine;

public class AnalyticsReporter {
	private const string ReferrerKey = "FIELD_REFER";
	
	private static AndroidJavaObject referrerReceiver = null;
	
	public static string ReferralSource{
		get{
			return PlayerPrefs.GetString(ReferrerKey, "empty");
		}	
	}
	
	public static void Initialize()
	{
		Debug.LogError("[ReferrerUtils] Initialization");
		
		if(referrerReceiver == null) {
			referrerReceiver = new AndroidJavaObject("com.refermanager.InstallReferrerReceiver");
		}
		
		string str = referrerReceiver.CallStatic<string>("GetRefer");
		// The "empty" sentinel is skipped, so it never overwrites a referrer stored on an earlier
		// run.
		if(str != "empty")
			PlayerPrefs.SetString(ReferrerKey, str);
	}
}
