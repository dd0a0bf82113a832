/*
 * Holds four hidden per-asset menu flags, plus static image, version, key and title values shared
 * across the process.
 */
using UnityEngine;

public class PVUE_Manager : ScriptableObject {
	public static PVUE_Images images;
	[HideInInspector]
	public bool settingsMenu;
	[HideInInspector]
	public bool economyMenu;
	[HideInInspector]
	public bool leaderboardMenu;
	[HideInInspector]
	public bool contentMenu;
	/// <summary>
	/// Unity does not serialize static fields, so these values are not saved with the asset.
	/// </summary>
	public static string pvueVersion = "0.3.3";
	public static string pvueDeveloperKey;
	public static string pvueTitleID;
}
