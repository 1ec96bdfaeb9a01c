using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's settings, read once from the settings data file: the config server's URL, the URL
/// that verifies the network, the shortcut icon, the addresses that close a web view, and the ids.
/// </summary>
public class IdsSetting
{
	private static IdsSetting instance;

	public static IdsSetting Instance
	{
		get
		{
			if (instance == null)
			{
				instance = ConfigSerializer.Fill(new IdsSetting(), JSONObject.Create(Resources.Load<TextAsset>("settings").text));
			}
			return instance;
		}
	}

	public static IdsSetting GetInstance()
	{
		return Instance;
	}

	public static IdsSetting GetShared()
	{
		return Instance;
	}

	public string GameConfig { get; set; }
	public string ReachabilityURL { get; set; }
	public string IconName { get; set; }
	/// <summary>
	/// When false, DisablesURLs is not checked.
	/// </summary>
	public bool IsValidationURL { get; set; }
	public List<UrlItem> DisablesURLs { get; set; }
	public string PrimaryId { get; set; }
	public string SecondaryId { get; set; }
	public string QuaternaryId { get; set; }
	public string SeptenaryId { get; set; }
	public string VaultId { get; set; }

	public string GetPrimaryId()
	{
		return PrimaryId;
	}

	public string GetSecondaryId()
	{
		return SecondaryId;
	}

	public string GetQuaternaryId()
	{
		return QuaternaryId;
	}

	public string GetSeptenaryId()
	{
		return SeptenaryId;
	}

	public string GetVaultId()
	{
		return VaultId;
	}
}

/// <summary>
/// An address that closes a web view: any address holding URL when contains is set, else exactly URL.
/// </summary>
public class UrlItem
{
	public string URL { get; set; }
	public bool contains { get; set; }
}
