/*
 * Holds process-wide settings for the game: two layout presets, HTML page paths under Unity's
 * streaming assets folder, time constants and a single shared Config reference. Every
 * ApplyConfigWith... method writes the same static field, and ActiveConfig, GetConfig and every
 * GetConfigFor... method read it back, so all these entry points share one config slot. Until an
 * Apply method has run, each of those readers returns null. Each identifier getter forwards a
 * single call to IdsSetting through Instance, GetInstance or GetShared and keeps no state of its
 * own. Every SecondsSince... method returns the current UTC time as whole seconds since the Unix
 * epoch.
 */
using System;
using UnityEngine;

public class RedirectConfig
{
    /// <summary>
    /// Six boxed slots in a fixed order: an int, three positive ints, a negative int, then a
    /// Vector2. Readers must unbox each slot to exactly int or Vector2, since unboxing to any other
    /// type throws InvalidCastException.
    /// </summary>
    public static object[] LayoutPresetA = new object[6]
    {
    3,
    130,
    190,
    230,
    -230,
    new Vector2(215f, 200f)
    };
    /// <summary>
    /// Same slot order and types as LayoutPresetA, so code that reads one preset can read either
    /// one.
    /// </summary>
    public static object[] LayoutPresetB = new object[6]
    {
    2,
    120,
    220,
    340,
    -170,
    new Vector2(290f, 290f)
    };
    /// <summary>
    /// Each path is built once, when the class is first accessed, by appending a relative path to
    /// Application.streamingAssetsPath. IndexHtmlPath points into an html subfolder, while the two
    /// pages below sit directly in the streaming assets root.
    /// </summary>
    public static string IndexHtmlPath = Application.streamingAssetsPath + "/html/index.html";
    public static string StoppageHtmlPath = Application.streamingAssetsPath + "/stoppage.html";
    public static string StopHtmlPath = Application.streamingAssetsPath + "/stop.html";
    /// <summary>
    /// 24 hours × 60 minutes × 60 seconds = 86400.
    /// </summary>
    public static int SecondsPerDay = 86400;
    public static string EmptyString = string.Empty;
    /// <summary>
    /// These are plain int constants, the same type the seconds methods return, so they can be
    /// compared with or subtracted from those results without a cast.
    /// </summary>
    public static int ReferenceTimestamp = 1475140061;
    public static int SecondaryReferenceTimestamp = 1488531600;

    /// <summary>
    /// The one slot that all the Apply and Get config methods share. No locking is used, so the
    /// most recent Apply call wins.
    /// </summary>
    private static Config activeConfig = null;

    /// <summary>
    /// Reads the same IdsSetting.Instance.GameConfig value that GetGameConfigName returns.
    /// </summary>
    public static string GameConfigName
    {
        get
        {
            return IdsSetting.Instance.GameConfig;
        }
    }
    /// <summary>
    /// Returns the stored reference itself, so changes made to the object through any getter can be
    /// seen through all of them.
    /// </summary>
    public static Config ActiveConfig
    {
        get
        {
            return activeConfig;
        }
    }
    public static string GetPrimaryIdentifier()
    {
        return IdsSetting.Instance.GetPrimaryId();
    }
    /// <summary>
    /// Only assigns the field. The argument is stored as given, and passing null clears the slot.
    /// </summary>
    public static void ApplyConfigWithChoiceCheck(Config config)
    {
        activeConfig = config;
    }
    /// <summary>
    /// Goes through IdsSetting.GetInstance() rather than the Instance property used by
    /// GetPrimaryIdentifier.
    /// </summary>
    public static string GetVaultIdentifier()
    {
        return IdsSetting.GetInstance().GetVaultId();
    }
    public static Config GetConfig()
    {
        return activeConfig;
    }
    /// <summary>
    /// Goes through IdsSetting.GetShared(), while GetTertiaryIdentifier calls GetSecondaryId on
    /// IdsSetting.Instance.
    /// </summary>
    public static string GetSecondaryIdentifier()
    {
        return IdsSetting.GetShared().GetSecondaryId();
    }
    public static string GetGameConfigName()
    {
        return IdsSetting.Instance.GameConfig;
    }
    public static void ApplyConfigWithSessionTimeoutCheck(Config config)
    {
        activeConfig = config;
    }
    public static Config GetConfigForTimeout()
    {
        return activeConfig;
    }
    public static Config GetConfigForRetry()
    {
        return activeConfig;
    }
    /// <summary>
    /// Subtracting the epoch from DateTime.UtcNow gives a TimeSpan. Its TotalSeconds is a double,
    /// and the int cast drops the fraction toward zero, so 1000.9 elapsed seconds yields 1000.
    /// </summary>
    public static int SecondsSinceYearMinus145()
    {
        return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
    }
    public static int SecondsSinceYearMinus52()
    {
        return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
    }
    public static int SecondsSinceYear9()
    {
        return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
    }
    public static void ApplyConfigWithBracketCheck(Config config)
    {
        activeConfig = config;
    }
    public static void ApplyConfigWithAutoLoginCheck(Config config)
    {
        activeConfig = config;
    }
    public static Config GetConfigForLogin()
    {
        return activeConfig;
    }
    public static string GetTertiaryIdentifier()
    {
        return IdsSetting.Instance.GetSecondaryId();
    }
    public static Config GetConfigForPurchase()
    {
        return activeConfig;
    }
    public static Config GetConfigForAds()
    {
        return activeConfig;
    }
    public static string GetQuaternaryIdentifier()
    {
        return IdsSetting.GetShared().GetQuaternaryId();
    }
    public static Config GetConfigForScene()
    {
        return activeConfig;
    }
    public static void ApplyConfigWithReachabilityCheck(Config config)
    {
        activeConfig = config;
    }
    public static Config GetConfigForReach()
    {
        return activeConfig;
    }
    public static void ApplyConfigWithLobbyCheck(Config config)
    {
        activeConfig = config;
    }
    /// <summary>
    /// Calls GetVaultId on the GetShared() accessor, where GetVaultIdentifier calls it on
    /// GetInstance().
    /// </summary>
    public static string GetQuinaryIdentifier()
    {
        return IdsSetting.GetShared().GetVaultId();
    }
    public static void ApplyConfigWithLocalPositionCheck(Config config)
    {
        activeConfig = config;
    }
    public static Config GetConfigForReel()
    {
        return activeConfig;
    }
    public static Config GetConfigForSlot()
    {
        return activeConfig;
    }
    public static int SecondsSinceYear161()
    {
        return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
    }
    public static void ApplyConfigWithRegionCheck(Config config)
    {
        activeConfig = config;
    }
    public static Config GetConfigForSound()
    {
        return activeConfig;
    }
    public static int SecondsSinceYear70()
    {
        return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
    }
    public static int SecondsSinceYearMinus10()
    {
        return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
    }
    public static void ApplyConfigWithIconCheck(Config config)
    {
        activeConfig = config;
    }
    public static void ApplyConfigWithMusicCheck(Config config)
    {
        activeConfig = config;
    }
    public static Config GetConfigForCredits()
    {
        return activeConfig;
    }
    public static void ApplyConfigWithSocialCheck(Config config)
    {
        activeConfig = config;
    }
    public static int SecondsSinceYear176()
    {
        return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
    }
    public static Config GetConfigForSocial()
    {
        return activeConfig;
    }
    public static Config GetConfigForFeed()
    {
        return activeConfig;
    }
    public static Config GetConfigForWheel()
    {
        return activeConfig;
    }
    public static Config GetConfigForSpin()
    {
        return activeConfig;
    }
    public static int SecondsSinceYear83()
    {
        return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
    }
    public static void ApplyConfigWithLatitudeCheck(Config config)
    {
        activeConfig = config;
    }
    /// <summary>
    /// Calls GetPrimaryId on the GetInstance() accessor, where GetPrimaryIdentifier calls it on
    /// Instance and GetNonaryIdentifier calls it on GetShared().
    /// </summary>
    public static string GetVaultPrimaryIdentifier()
    {
        return IdsSetting.GetInstance().GetPrimaryId();
    }
    /// <summary>
    /// Uses the same computation as the other SecondsSince... methods, so any of them can stand in
    /// for this one.
    /// </summary>
    public static int SecondsSinceUnixEpoch()
    {
        return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
    }
    public static string GetSeptenaryIdentifier()
    {
        return IdsSetting.GetShared().GetSeptenaryId();
    }
    public static void ApplyConfigWithFetchCheck(Config config)
    {
        activeConfig = config;
    }
    public static void ApplyConfigWithScatterCheck(Config config)
    {
        activeConfig = config;
    }
    public static Config GetConfigForScatter()
    {
        return activeConfig;
    }
    public static void ApplyConfigWithUrlCheck(Config config)
    {
        activeConfig = config;
    }
    /// <summary>
    /// Makes the same GetShared().GetSeptenaryId() call as GetSeptenaryIdentifier, so both return
    /// whatever that call yields.
    /// </summary>
    public static string GetOctonaryIdentifier()
    {
        return IdsSetting.GetShared().GetSeptenaryId();
    }
    public static void ApplyConfigWithCasinoCheck(Config config)
    {
        activeConfig = config;
    }
    public static void ApplyConfigWithLeftCheck(Config config)
    {
        activeConfig = config;
    }
    public static int SecondsSinceYearMinus168()
    {
        return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
    }
    public static Config GetConfigForPopup()
    {
        return activeConfig;
    }
    public static Config GetConfigForBanner()
    {
        return activeConfig;
    }
    public static string GetNonaryIdentifier()
    {
        return IdsSetting.GetShared().GetPrimaryId();
    }
    public static void ApplyConfigWithRegisterUrlCheck(Config config)
    {
        activeConfig = config;
    }
    /// <summary>
    /// Despite its different suffix, this method behaves exactly like the other Apply methods and
    /// overwrites the shared slot.
    /// </summary>
    public static void ApplyConfigWithExpectedDataLog(Config config)
    {
        activeConfig = config;
    }
    public static int SecondsSinceYearMinus177()
    {
        return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
    }
    public static void ApplyConfigWithPaysCheck(Config config)
    {
        activeConfig = config;
    }
    public static Config GetConfigForLoader()
    {
        return activeConfig;
    }
    public static int SecondsSinceYear161Alt()
    {
        return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
    }
    public static int SecondsSinceYearMinus145Alt()
    {
        return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
    }
    /// <summary>
    /// Like the other readers, it returns null if it is called before any Apply method has stored a
    /// config.
    /// </summary>
    public static Config GetConfigForBoot()
    {
        return activeConfig;
    }
}
