/*
 * Defines an analytics service: an enable flag, a version and a session count, plus calls to
 * activate it with a config, send events, track revenue, report errors, and manage sessions and
 * user data.
 */
using 

System;
using System.Collections;
using UnityEngine;


public interface IAnalyticsService
{
	bool IsEnabled
	{
		get;
		set;
	}
	string Version
	{
		get;
	}
	int SessionCount
	{
		get;
	}

	void ReportError(string message);

	void TrackRevenue(YandexAppMetricaRevenue revenue);

	/// <summary>
	/// The timeout is unsigned, so a negative value cannot be passed.
	/// </summary>
	void SetSessionTimeout(uint timeout);

	void SetStatisticsSending(bool enabled);

	void SetLocationTracking(bool enabled);

	void SetUserId(string userId);

	void SetCustomProperty(string key, string value);

	void ClearSession();

	void Activate(YandexAppMetricaConfig config);

	void SendEvent(string eventName);

	/// <summary>
	/// Parameters arrive as a non-generic Hashtable, so keys and values are untyped objects.
	/// </summary>
	void SendEventWithParams(string eventName, Hashtable parameters);

	void PauseSession();

	void SetUserProfile(string profileId, string value);

	void ResumeSession();
}
