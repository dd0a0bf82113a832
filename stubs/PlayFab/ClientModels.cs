// Stand-in for the PlayFab SDK's client models: plain records with the fields the project reads and writes.
using System;
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
	public class AccountInfo { public string PlayFabId; public string Username; public DateTime Created; public TitleInfo TitleInfo; public PrivateInfo PrivateInfo; public FacebookInfo FacebookInfo; public SteamInfo SteamInfo; public GameCenterInfo GameCenterInfo; public IosDeviceInfo IosDeviceInfo; public AndroidDeviceInfo AndroidDeviceInfo; public KongregateInfo KongregateInfo; public PsnInfo PsnInfo; public GoogleInfo GoogleInfo; public XboxInfo XboxInfo; public CustomIdInfo CustomIdInfo; }
	public class AddUsernamePasswordRequest { public string Username; public string Email; public string Password; }
	public class AddUsernamePasswordResult { public string Username; }
	public class AndroidDeviceInfo { public string AndroidDeviceId; }
	/// <summary>
	/// Empty here; the SDK's version gives a character id and its inventory.
	/// </summary>
	public class CharacterInventory { }
	/// <summary>
	/// Empty here; in the SDK it carries the character's id, name and type.
	/// </summary>
	public class CharacterResult { }
	public class CustomIdInfo { public string CustomId; }
	public class FacebookInfo { public string FacebookId; public string FullName; }
	public class GameCenterInfo { public string GameCenterId; }
	public class GetPlayerCombinedInfoRequest { public string PlayFabId; public GetPlayerCombinedInfoRequestParams InfoRequestParameters; }
	public class GetPlayerCombinedInfoRequestParams { public bool GetUserAccountInfo; public bool GetUserInventory; public bool GetUserVirtualCurrency; public bool GetUserData; public bool GetUserReadOnlyData; public List<string> UserDataKeys; public List<string> UserReadOnlyDataKeys; public bool GetCharacterList; public bool GetCharacterInventories; public bool GetTitleData; public bool GetPlayerStatistics; }
	public class GetPlayerCombinedInfoResult { public InfoResultPayload InfoResultPayload; public string PlayFabId; }
	public class GoogleInfo { public string GoogleId; public string GoogleEmail; public string GoogleGender; public string GoogleLocale; }
	public class InfoResultPayload { public List<ItemInstance> UserInventory; public Dictionary<string, int> UserVirtualCurrency; public Dictionary<string, VirtualCurrencyRechargeTime> UserVirtualCurrencyRechargeTimes; public Dictionary<string, UserDataRecord> UserData; public Dictionary<string, UserDataRecord> UserReadOnlyData; public uint UserDataVersion; public uint UserReadOnlyDataVersion; public List<CharacterResult> CharacterList; public List<CharacterInventory> CharacterInventories; public Dictionary<string, string> TitleData; public List<StatisticValue> PlayerStatistics; public AccountInfo AccountInfo; }
	public class IosDeviceInfo { public string IosDeviceId; }
	/// <summary>
	/// No fields here, unlike the SDK's item instance with item id, instance id, class and custom
	/// data.
	/// </summary>
	public class ItemInstance { }
	public class KongregateInfo { public string KongregateId; public string KongregateName; }
	public class LoginResult { public string PlayFabId; public bool NewlyCreated; }
	public class LoginWithAndroidDeviceIDRequest { public string TitleId; public string AndroidDeviceId; public bool? CreateAccount; }
	public class PlayerStatisticVersion { public string StatisticName; public uint Version; public DateTime ScheduledActivationTime; public DateTime ActivationTime; public DateTime ScheduledDeactivationTime; public DateTime DeactivationTime; }
	public class PrivateInfo { public string Email; }
	public class PsnInfo { public string PsnAccountId; public string PsnOnlineId; }
	public class RegisterForIOSPushNotificationRequest { public string DeviceToken; public bool SendPushNotificationConfirmation; public string ConfirmationMessage; }
	public class RegisterForIOSPushNotificationResult { }
	public class RestoreIOSPurchasesRequest { public string ReceiptData; }
	public class RestoreIOSPurchasesResult { }
	/// <summary>
	/// Empty here; the SDK's value has StatisticName, Value and Version.
	/// </summary>
	public class StatisticValue { }
	public class SteamInfo { public string SteamId; public string SteamCountry; public string SteamCurrency; public string SteamActivationStatus; }
	public class TitleInfo { public string DisplayName; public bool? isBanned; public string Origination; public DateTime Created; public DateTime FirstLogin; public DateTime LastLogin; }
	/// <summary>
	/// Empty here; the SDK's record holds Value, LastUpdated and Permission.
	/// </summary>
	public class UserDataRecord { }
	public class ValidateIOSReceiptRequest { public string ReceiptData; public string CurrencyCode; public int PurchasePrice; }
	public class ValidateIOSReceiptResult { }
	public class VirtualCurrencyRechargeTime { }
	public class XboxInfo { public string XboxUserId; }
}
