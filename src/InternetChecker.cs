using System;
using Assets.InternetReachabilityVerifier;
using UnityEngine;

/// <summary>
/// Watches the verifier beside it, pointed at the settings' URL. Initialization fires once, on the
/// verifier's first answer; the object survives scene loads.
/// </summary>
[RequireComponent(typeof(InternetReachabilityVerifier))]
public class InternetChecker : MonoBehaviour
{
	private static InternetReachabilityVerifier verifier;

	public static bool IsInitialization { get; private set; }

	public static event Action Initialization;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		verifier = GetComponent<InternetReachabilityVerifier>();
		verifier.customMethodURL = IdsSetting.Instance.ReachabilityURL;
		verifier.statusChangedDelegate += OnStatusChanged;
	}

	private void OnStatusChanged(InternetReachabilityVerifier.Status status)
	{
		if (IsInitialization || status == InternetReachabilityVerifier.Status.PendingVerification)
		{
			return;
		}
		IsInitialization = true;
		if (Initialization != null)
		{
			Initialization();
		}
	}

	public static bool IsInternet()
	{
		return verifier != null && verifier.status == InternetReachabilityVerifier.Status.NetVerified;
	}
}
