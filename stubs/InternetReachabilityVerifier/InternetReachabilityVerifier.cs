// Replacement for the InternetReachabilityVerifier plug-in, which can't be had here: it really
// checks reachability by an HTTP GET of the URL it is given, and reports each status change.
using System.Collections;
using UnityEngine;

namespace Assets.InternetReachabilityVerifier
{
	public class InternetReachabilityVerifier : MonoBehaviour
	{
		public enum Status { Offline, PendingVerification, Error, NetVerified }

		public delegate void StatusChangedDelegate(Status newStatus);

		public StatusChangedDelegate statusChangedDelegate;

		/// <summary>The URL fetched to verify the network.</summary>
		public string customMethodURL;

		public Status status { get; private set; }

		IEnumerator Start()
		{
			SetStatus(Status.PendingVerification);
			WWW www = new WWW(customMethodURL);
			while (!www.isDone) yield return null;
			SetStatus(www.error == null ? Status.NetVerified : Status.Error);
		}

		void SetStatus(Status newStatus)
		{
			status = newStatus;
			if (statusChangedDelegate != null) statusChangedDelegate(newStatus);
		}
	}
}
