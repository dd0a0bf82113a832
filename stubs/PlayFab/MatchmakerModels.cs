// Stand-in for the PlayFab SDK's matchmaker models: plain records with the fields the project reads and writes.
using System;
using System.Collections.Generic;

namespace PlayFab.MatchmakerModels
{
	public class AuthUserRequest { public string AuthorizationTicket; }
	public class AuthUserResult { public bool Authorized; public string PlayFabId; }
	/// <summary>
	/// Empty here, unlike the SDK's item instance with its ids.
	/// </summary>
	public class ItemInstance { }
	public class PlayerJoinedRequest { public string LobbyId; public string PlayFabId; }
	public class PlayerJoinedResult { }
	public class PlayerLeftRequest { public string LobbyId; public string PlayFabId; }
	public class PlayerLeftResult { }
	/// <summary>
	/// Two values here; the SDK's Region enum has several more.
	/// </summary>
	public enum Region { USCentral, EUWest }
	public class StartGameRequest { public Region Region; public string Build; public string GameMode; public string CustomCommandLineData; public string ExternalMatchmakerEventEndpoint; }
	public class StartGameResult { public string GameID; public string ServerHostname; public uint ServerPort; }
	public class UserInfoRequest { public string PlayFabId; public int MinCatalogVersion; }
	public class UserInfoResult { public string PlayFabId; public string Username; public string TitleDisplayName; public List<ItemInstance> Inventory; public Dictionary<string, int> VirtualCurrency; public Dictionary<string, VirtualCurrencyRechargeTime> VirtualCurrencyRechargeTimes; public bool IsDeveloper; public string SteamId; }
	public class VirtualCurrencyRechargeTime { }
}
