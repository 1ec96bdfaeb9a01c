/*
 * Logs every status change from the InternetReachabilityVerifier on this GameObject by subscribing
 * to its status-changed delegate in Start.
 */
using Assets.InternetReachabilityVerifier;
using UnityEngine;

[RequireComponent(typeof(InternetReachabilityVerifier))]
public class SkeletonIRVExample : MonoBehaviour
{
	private InternetReachabilityVerifier verifier;

	// Use this for initialization
	void Start()
	{
		// RequireComponent ensures the verifier exists, so this lookup finds it.
		verifier = GetComponent<InternetReachabilityVerifier>();

		verifier.statusChangedDelegate += OnStatusChanged;
	}

	private void OnStatusChanged(InternetReachabilityVerifier.Status status)
	{
		Debug.Log("InternetReachabilityVerifier.Status: " + status);
	}
}
