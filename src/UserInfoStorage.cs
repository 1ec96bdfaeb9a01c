/*
 * Persists a UserInfo between sessions as one JSON string in PlayerPrefs under a single key.
 * SaveUserInfo writes each field plus the open game ids and flushes to disk. LoadUserInfo parses
 * that string back, filling only the fields present and leaving the rest at UserInfo defaults.
 */
using System.Collections.Generic;
using UnityEngine;

public class UserInfoStorage
{
	private static string StorageKey = "user_info";

	public static void SaveUserInfo(UserInfo info)
	{
		JSONObject json = JSONObject.Create();

		json.AddField("InstallDate", info.InstallDate);
		json.AddField("Coins", info.Coins);
		json.AddField("CountLoginDemo", info.CountLoginDemo);
		json.AddField("TimeClickBonus", info.TimeClickBonus);
		json.AddField("CountLoginCasino", info.CountLoginCasino);
		json.AddField("CountLoginThisDay", info.CountLoginThisDay);
		json.AddField("CurrentDayOfYear", info.CurrentDayOfYear);
		json.AddField("RegisterURL", info.RegisterURL);
		// An empty id list writes no field at all, so loading leaves OpenGamesIds at whatever
		// UserInfo sets by default.
		if (info.OpenGamesIds.Count > 0)
		{
			JSONObject gameIds = JSONObject.Create();

			info.OpenGamesIds.ForEach(delegate(int id)
			{
				gameIds.Add(id);
			});

			json.AddField("OpenGamesIds", gameIds);
		}

		PlayerPrefs.SetString(StorageKey, json.ToString());
		// Writes the prefs to disk now rather than waiting for Unity's own save at quit.
		PlayerPrefs.Save();
	}

	public static UserInfo LoadUserInfo()
	{
		if (PlayerPrefs.HasKey(StorageKey))
		{
			string text = PlayerPrefs.GetString(StorageKey);
			JSONObject json = JSONObject.Create(text, -2, false, false);

			UserInfo info = new UserInfo();

			// Each field is read only if present, so saved data without a field keeps the UserInfo
			// default for it. Numbers come back as JSON numbers and are cast to int, dropping any
			// fraction.
			if (json.HasField("InstallDate"))
				info.InstallDate = json["InstallDate"].str;
			if (json.HasField("Coins"))
				info.Coins = (int)json["Coins"].n;
			if (json.HasField("CountLoginDemo"))
				info.CountLoginDemo = (int)json["CountLoginDemo"].n;
			if (json.HasField("CountLoginCasino"))
				info.CountLoginCasino = (int)json["CountLoginCasino"].n;
			if (json.HasField("TimeClickBonus"))
				info.TimeClickBonus = (int)json["TimeClickBonus"].n;

			if (json.HasField("CountLoginThisDay"))
				info.CountLoginThisDay = (int)json["CountLoginThisDay"].n;

			if (json.HasField("CurrentDayOfYear"))
				info.CurrentDayOfYear = (int)json["CurrentDayOfYear"].n;

			if (json.HasField("RegisterURL"))
				info.RegisterURL = json["RegisterURL"].str;

			if (json.HasField("OpenGamesIds"))
			{
				List<int> gameIds = new List<int>();

				json["OpenGamesIds"].list.ForEach(delegate(JSONObject item)
				{
					gameIds.Add((int)item.n);
				});

				info.OpenGamesIds = gameIds;
			}

			return info;
		}

		// With nothing saved yet, as on first launch, a default UserInfo is returned.
		return new UserInfo();
	}
}
