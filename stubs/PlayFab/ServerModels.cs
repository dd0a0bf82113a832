// Stand-in for the PlayFab SDK's server models: plain records with the fields the project reads and writes.
using System;
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
	public class AdCampaignAttribution { public string Platform; public string CampaignId; public DateTime AttributedAt; }
	public class AddCharacterVirtualCurrencyRequest { public string PlayFabId; public string CharacterId; public string VirtualCurrency; public int Amount; }
	public class AddCharacterVirtualCurrencyResult { public string VirtualCurrency; public int Balance; }
	public class AddPlayerTagRequest { public string PlayFabId; public string TagName; }
	public class AddPlayerTagResult { }
	public class AddUserVirtualCurrencyRequest { public string PlayFabId; public string VirtualCurrency; public int Amount; }
	public class AddUserVirtualCurrencyResult { public string PlayFabId; public string VirtualCurrency; public int BalanceChange; public int Balance; }
	public class AndroidDeviceInfo { public string AndroidDeviceId; }
	public class AuthenticateSessionTicketRequest { public string SessionTicket; }
	public class AuthenticateSessionTicketResult { }
	public class AwardSteamAchievementItem { public string PlayFabId; public string AchievementName; public bool Result; }
	public class AwardSteamAchievementRequest { public List<AwardSteamAchievementItem> Achievements; }
	public class AwardSteamAchievementResult { public List<AwardSteamAchievementItem> AchievementResults; }
	/// <summary>
	/// BanInfo is empty in this stub, so ban results carry no details, unlike the PlayFab SDK,
	/// whose BanInfo holds the ban id, player id, reason, creation and expiry times and an active
	/// flag.
	/// </summary>
	public class BanInfo { }
	public class BanRequest { }
	public class BanUsersRequest { public List<BanRequest> Bans; }
	public class BanUsersResult { public List<BanInfo> BanData; }
	/// <summary>
	/// CatalogItem is empty in this stub, so catalog results hold no readable item data, while the
	/// SDK's CatalogItem carries the item id, display name, prices and more.
	/// </summary>
	public class CatalogItem { }
	public class CharacterLeaderboardEntry { }
	public class CharacterResult { }
	public class ConsumeItemRequest { public string PlayFabId; public string ItemInstanceId; public int ConsumeCount; public string CharacterId; }
	public class ConsumeItemResult { public string ItemInstanceId; public int RemainingUses; }
	public class CustomIdInfo { public string CustomId; }
	public class DeleteCharacterFromUserRequest { public string PlayFabId; public string CharacterId; public bool SaveCharacterInventory; }
	public class DeleteCharacterFromUserResult { }
	public class DeleteUsersRequest { public List<string> PlayFabIds; public string TitleId; }
	public class DeleteUsersResult { }
	public class DeregisterGameRequest { public string LobbyId; }
	public class DeregisterGameResult { }
	public class EvaluateRandomResultTableRequest { public string TableId; public string CatalogVersion; }
	public class EvaluateRandomResultTableResult { public string ResultItemId; }
	public class FacebookInfo { public string FacebookId; public string FullName; }
	public class FacebookPlayFabIdPair { }
	/// <summary>
	/// FriendInfo is empty in this stub, unlike the SDK, where it holds the friend's PlayFab id,
	/// username and title display name.
	/// </summary>
	public class FriendInfo { }
	public class GameCenterInfo { public string GameCenterId; }
	public enum GameInstanceState { Open, Closed }
	public class GetActionGroupResult { public string Name; public string Id; }
	public class GetAllActionGroupsRequest { }
	public class GetAllActionGroupsResult { public List<GetActionGroupResult> ActionGroups; }
	public class GetAllSegmentsRequest { }
	public class GetAllSegmentsResult { public List<GetSegmentResult> Segments; }
	public class GetCatalogItemsRequest { public string CatalogVersion; }
	public class GetCatalogItemsResult { public List<CatalogItem> Catalog; }
	public class GetCharacterDataRequest { public string CharacterId; public string PlayFabId; public List<string> Keys; public uint IfChangedFromDataVersion; }
	public class GetCharacterDataResult { public string CharacterId; public Dictionary<string, UserDataRecord> Data; public uint DataVersion; }
	public class GetCharacterInventoryRequest { public string PlayFabId; public string CharacterId; public string CatalogVersion; }
	public class GetCharacterInventoryResult { public string PlayFabId; public string CharacterId; public List<ItemInstance> Inventory; public Dictionary<string, int> VirtualCurrency; public Dictionary<string, VirtualCurrencyRechargeTime> VirtualCurrencyRechargeTimes; }
	public class GetCharacterLeaderboardRequest { public string CharacterId; public string StatisticName; public int StartPosition; public int MaxResultsCount; public string CharacterType; }
	public class GetCharacterLeaderboardResult { public List<CharacterLeaderboardEntry> Leaderboard; }
	public class GetCharacterStatisticsRequest { public string PlayFabId; public string CharacterId; }
	public class GetCharacterStatisticsResult { public Dictionary<string, int> CharacterStatistics; }
	public class GetFriendLeaderboardRequest { public string PlayFabId; public string StatisticName; public int StartPosition; public int MaxResultsCount; public bool IncludeSteamFriends; public bool IncludeFacebookFriends; }
	public class GetFriendLeaderboardResult { public List<PlayerLeaderboardEntry> Leaderboard; }
	public class GetFriendsListRequest { public string PlayFabId; public bool IncludeSteamFriends; public bool IncludeFacebookFriends; }
	public class GetFriendsListResult { public List<FriendInfo> Friends; }
	public class GetLeaderboardAroundCharacterRequest { public string StatisticName; public string PlayFabId; public string CharacterId; public string CharacterType; public int MaxResultsCount; }
	public class GetLeaderboardAroundCharacterResult { public List<CharacterLeaderboardEntry> Leaderboard; }
	public class GetLeaderboardAroundUserRequest { public string StatisticName; public string PlayFabId; public int MaxResultsCount; }
	public class GetLeaderboardAroundUserResult { public List<PlayerLeaderboardEntry> Leaderboard; }
	public class GetLeaderboardForUsersCharactersRequest { public string StatisticName; public string PlayFabId; public int MaxResultsCount; }
	public class GetLeaderboardForUsersCharactersResult { public List<CharacterLeaderboardEntry> Leaderboard; }
	public class GetLeaderboardRequest { public string StatisticName; public int StartPosition; public int MaxResultsCount; }
	public class GetLeaderboardResult { public List<PlayerLeaderboardEntry> Leaderboard; }
	public class GetPlayFabIDsFromFacebookIDsRequest { public List<string> FacebookIDs; }
	public class GetPlayFabIDsFromFacebookIDsResult { public List<FacebookPlayFabIdPair> Data; }
	public class GetPlayFabIDsFromSteamIDsRequest { public List<string> SteamStringIDs; }
	public class GetPlayFabIDsFromSteamIDsResult { public List<SteamPlayFabIdPair> Data; }
	public class GetPlayerCombinedInfoRequest { public string PlayFabId; public GetPlayerCombinedInfoRequestParams InfoRequestParameters; }
	/// <summary>
	/// The combined-info parameters are empty in this stub, so no flag can choose which parts to
	/// fetch, unlike the SDK, which has a flag for each part such as account info or inventory.
	/// </summary>
	public class GetPlayerCombinedInfoRequestParams { }
	public class GetPlayerCombinedInfoResult { public string PlayFabId; public GetPlayerCombinedInfoResultPayload InfoResultPayload; }
	/// <summary>
	/// The payload is empty in this stub, while the SDK's payload holds the account info,
	/// inventory, currencies, data and statistics that were asked for.
	/// </summary>
	public class GetPlayerCombinedInfoResultPayload { }
	public class GetPlayerStatisticVersionsRequest { public string StatisticName; }
	public class GetPlayerStatisticVersionsResult { public List<PlayerStatisticVersion> StatisticVersions; }
	public class GetPlayerStatisticsRequest { public List<string> StatisticNames; public List<StatisticNameVersion> StatisticNameVersions; public string PlayFabId; }
	public class GetPlayerStatisticsResult { public string PlayFabId; public List<StatisticValue> Statistics; }
	public class GetPlayerTagsRequest { public string PlayFabId; public string Namespace; }
	public class GetPlayerTagsResult { public string PlayFabId; public List<string> Tags; }
	public class GetPlayersInSegmentRequest { public string SegmentId; public uint SecondsToLive; public uint MaxBatchSize; public string ContinuationToken; }
	public class GetPlayersInSegmentResult { public int ProfilesInSegment; public string ContinuationToken; public List<PlayerProfile> PlayerProfiles; }
	public class GetPlayersSegmentsRequest { public string PlayFabId; }
	public class GetPlayersSegmentsResult { public List<GetSegmentResult> Segments; }
	public class GetPublisherDataRequest { public List<string> Keys; }
	public class GetPublisherDataResult { public Dictionary<string, string> Data; }
	public class GetRandomResultTablesRequest { public string CatalogVersion; public List<string> TableIDs; }
	public class GetRandomResultTablesResult { public Dictionary<string, RandomResultTableListing> Tables; }
	public class GetSegmentResult { }
	public class GetTimeRequest { }
	public class GetTimeResult { public DateTime Time; }
	public class GetTitleDataRequest { public List<string> Keys; }
	public class GetTitleDataResult { public Dictionary<string, string> Data; }
	public class GetTitleNewsRequest { public int Count; }
	public class GetTitleNewsResult { public List<TitleNewsItem> News; }
	public class GetUserAccountInfoRequest { public string PlayFabId; }
	public class GetUserAccountInfoResult { public UserInfo UserInfo; }
	public class GetUserBansRequest { public string PlayFabId; }
	public class GetUserBansResult { public List<BanInfo> BanData; }
	public class GetUserDataRequest { public List<string> Keys; public string PlayFabId; public uint IfChangedFromDataVersion; }
	public class GetUserDataResult { public Dictionary<string, UserDataRecord> Data; public uint DataVersion; public string PlayFabId; }
	public class GetUserInventoryRequest { public string PlayFabId; }
	public class GetUserInventoryResult { public string PlayFabId; public List<ItemInstance> Inventory; public Dictionary<string, int> VirtualCurrency; public Dictionary<string, VirtualCurrencyRechargeTime> VirtualCurrencyRechargeTimes; }
	public class GoogleInfo { public string GoogleId; public string GoogleEmail; public string GoogleGender; public string GoogleLocale; }
	public class GrantCharacterToUserRequest { public string PlayFabId; public string CharacterName; public string CharacterType; }
	public class GrantCharacterToUserResult { public string CharacterId; }
	public class GrantItemsToCharacterRequest { public string PlayFabId; public string CharacterId; public List<string> ItemIds; public string CatalogVersion; public string Annotation; }
	public class GrantItemsToCharacterResult { public List<GrantedItemInstance> ItemGrantResults; }
	public class GrantItemsToUserRequest { public string PlayFabId; public List<string> ItemIds; public string CatalogVersion; public string Annotation; }
	public class GrantItemsToUserResult { public List<GrantedItemInstance> ItemGrantResults; }
	public class GrantItemsToUsersRequest { public List<ItemGrant> ItemGrants; public string CatalogVersion; }
	public class GrantItemsToUsersResult { public List<GrantedItemInstance> ItemGrantResults; }
	public class GrantedItemInstance { }
	public class IosDeviceInfo { public string IosDeviceId; }
	public class ItemGrant { }
	/// <summary>
	/// ItemInstance is empty in this stub, so inventories and granted items hold no fields, unlike
	/// the SDK, where each instance has its item id, instance id, remaining uses and more.
	/// </summary>
	public class ItemInstance { }
	public class KongregateInfo { public string KongregateId; public string KongregateName; }
	public class ListUsersCharactersRequest { public string PlayFabId; }
	public class ListUsersCharactersResult { public List<CharacterResult> Characters; }
	public class ModifyItemUsesRequest { public string PlayFabId; public string ItemInstanceId; public int UsesToAdd; }
	public class ModifyItemUsesResult { public string ItemInstanceId; public int RemainingUses; }
	public class MoveItemToCharacterFromCharacterRequest { public string PlayFabId; public string GivingCharacterId; public string ReceivingCharacterId; public string ItemInstanceId; }
	public class MoveItemToCharacterFromCharacterResult { }
	public class MoveItemToCharacterFromUserRequest { public string PlayFabId; public string CharacterId; public string ItemInstanceId; }
	public class MoveItemToCharacterFromUserResult { }
	public class MoveItemToUserFromCharacterRequest { public string PlayFabId; public string CharacterId; public string ItemInstanceId; }
	public class MoveItemToUserFromCharacterResult { }
	public class NotifyMatchmakerPlayerLeftRequest { public string LobbyId; public string PlayFabId; }
	public class NotifyMatchmakerPlayerLeftResult { public string PlayerState; }
	/// <summary>
	/// PlayerLeaderboardEntry is empty in this stub, while in the SDK each entry holds the PlayFab
	/// id, display name, statistic value and position.
	/// </summary>
	public class PlayerLeaderboardEntry { }
	public class PlayerLinkedAccount { public string PlatformUserId; public string Username; public string Email; public string Platform; }
	public class PlayerProfile { public string PlayerId; public string TitleId; public string DisplayName; public string PublisherId; public Dictionary<string, int> Statistics; public uint TotalValueToDateInUSD; public Dictionary<string, uint> ValuesToDate; public Dictionary<string, int> VirtualCurrencyBalances; public List<AdCampaignAttribution> AdCampaignAttributions; public List<PlayerLinkedAccount> LinkedAccounts; public List<PushNotificationRegistration> PushNotificationRegistrations; public List<PlayerStatistic> PlayerStatistics; public string Origination; public DateTime Created; public DateTime LastLogin; public DateTime? BannedUntil; public List<string> Tags; }
	public class PlayerStatistic { }
	public class PlayerStatisticVersion { }
	public class PrivateInfo { public string Email; }
	public class PsnInfo { public string PsnAccountId; public string PsnOnlineId; }
	public class PushNotificationRegistration { }
	public class RandomResultTableListing { }
	public class RedeemCouponRequest { public string CouponCode; public string PlayFabId; public string CatalogVersion; }
	public class RedeemCouponResult { public List<ItemInstance> GrantedItems; }
	public class RedeemMatchmakerTicketRequest { public string Ticket; public string LobbyId; }
	public class RedeemMatchmakerTicketResult { public bool TicketIsValid; public UserAccountInfo UserInfo; }
	public class RefreshGameServerInstanceHeartbeatRequest { public string LobbyId; }
	public class RefreshGameServerInstanceHeartbeatResult { }
	/// <summary>
	/// Only two regions exist in this stub, while the SDK's Region enum lists more, such as USEast,
	/// Singapore and Japan, so no other region can be set.
	/// </summary>
	public enum Region { USCentral, EUWest }
	public class RegisterGameRequest { public string ServerHost; public string ServerPort; public string Build; public Region Region; public string GameMode; public Dictionary<string, string> Tags; }
	public class RegisterGameResult { }
	public class RemoveFriendRequest { public string PlayFabId; public string FriendPlayFabId; }
	public class RemoveFriendResult { }
	public class RemovePlayerTagRequest { public string PlayFabId; public string TagName; }
	public class RemovePlayerTagResult { }
	public class ReportPlayerServerRequest { public string ReporterId; public string ReporteeId; public string TitleId; public string Comment; }
	public class ReportPlayerServerResult { public bool Updated; public int SubmissionsRemaining; }
	public class RevokeAllBansForUserRequest { public string PlayFabId; }
	public class RevokeAllBansForUserResult { public List<BanInfo> BanData; }
	public class RevokeBansRequest { public List<string> BanIds; }
	public class RevokeBansResult { public List<BanInfo> BanData; }
	public class RevokeInventoryItemRequest { public string PlayFabId; public string CharacterId; public string ItemInstanceId; }
	public class RevokeInventoryItemResult { }
	public class SendPushNotificationRequest { public string Recipient; public string Message; public string Subject; }
	public class SendPushNotificationResult { }
	public class SetGameServerInstanceDataRequest { public string LobbyId; public string GameServerData; }
	public class SetGameServerInstanceDataResult { }
	public class SetGameServerInstanceStateRequest { public string LobbyId; public GameInstanceState State; }
	public class SetGameServerInstanceStateResult { }
	public class SetGameServerInstanceTagsRequest { public string LobbyId; public Dictionary<string, string> Tags; }
	public class SetGameServerInstanceTagsResult { }
	public class SetPublisherDataRequest { public string Key; public string Value; }
	public class SetPublisherDataResult { }
	public class SetTitleDataRequest { public string Key; public string Value; }
	public class SetTitleDataResult { }
	public class StatisticNameVersion { }
	/// <summary>
	/// StatisticUpdate is empty in this stub, so an update names no statistic or value, unlike the
	/// SDK, where it carries the statistic name, value and version.
	/// </summary>
	public class StatisticUpdate { }
	/// <summary>
	/// StatisticValue is empty in this stub, while the SDK's holds the statistic name, value and
	/// version.
	/// </summary>
	public class StatisticValue { }
	public class SteamInfo { public string SteamId; public string SteamCountry; public string SteamCurrency; public string SteamActivationStatus; }
	public class SteamPlayFabIdPair { }
	public class SubtractCharacterVirtualCurrencyRequest { public string PlayFabId; public string CharacterId; public string VirtualCurrency; public int Amount; }
	public class SubtractCharacterVirtualCurrencyResult { public string VirtualCurrency; public int Balance; }
	public class SubtractUserVirtualCurrencyRequest { public string PlayFabId; public string VirtualCurrency; public int Amount; }
	public class SubtractUserVirtualCurrencyResult { public string PlayFabId; public string VirtualCurrency; public int BalanceChange; public int Balance; }
	public class TitleInfo { public string DisplayName; public bool? isBanned; public string Origination; public DateTime Created; public DateTime FirstLogin; public DateTime LastLogin; }
	public class TitleNewsItem { }
	public class UnlockContainerInstanceRequest { public string PlayFabId; public string ContainerItemInstanceId; public string CharacterId; public string KeyItemInstanceId; public string CatalogVersion; }
	public class UnlockContainerInstanceResult { public string UnlockedItemInstanceId; public string UnlockedWithItemInstanceId; public List<ItemInstance> GrantedItems; public Dictionary<string, uint> VirtualCurrency; }
	public class UpdateBanRequest { }
	public class UpdateBansRequest { public List<UpdateBanRequest> Bans; }
	public class UpdateBansResult { public List<BanInfo> BanData; }
	public class UpdateCharacterDataRequest { public string PlayFabId; public string CharacterId; public Dictionary<string, string> Data; public List<string> KeysToRemove; public UserDataPermission Permission; }
	public class UpdateCharacterDataResult { public uint DataVersion; }
	public class UpdateCharacterStatisticsRequest { public string PlayFabId; public string CharacterId; public Dictionary<string, int> CharacterStatistics; }
	public class UpdateCharacterStatisticsResult { }
	public class UpdatePlayerStatisticsRequest { public string PlayFabId; public List<StatisticUpdate> Statistics; }
	public class UpdatePlayerStatisticsResult { }
	public class UpdateSharedGroupDataRequest { public string SharedGroupId; public Dictionary<string, string> Data; public List<string> KeysToRemove; public UserDataPermission Permission; }
	public class UpdateSharedGroupDataResult { }
	public class UpdateUserDataRequest { public string PlayFabId; public Dictionary<string, string> Data; public List<string> KeysToRemove; public UserDataPermission Permission; }
	public class UpdateUserDataResult { public uint DataVersion; }
	public class UpdateUserInternalDataRequest { public string PlayFabId; public Dictionary<string, string> Data; public List<string> KeysToRemove; }
	public class UpdateUserInternalDataResult { public uint DataVersion; }
	public class UserAccountInfo { }
	public enum UserDataPermission { Private, Public }
	/// <summary>
	/// UserDataRecord is empty in this stub, so read data gives no values, unlike the SDK, where
	/// each record holds the value, last-updated time and permission.
	/// </summary>
	public class UserDataRecord { }
	public class UserInfo { public string PlayFabId; public string Username; public DateTime Created; public TitleInfo TitleInfo; public PrivateInfo PrivateInfo; public FacebookInfo FacebookInfo; public SteamInfo SteamInfo; public GameCenterInfo GameCenterInfo; public IosDeviceInfo IosDeviceInfo; public AndroidDeviceInfo AndroidDeviceInfo; public KongregateInfo KongregateInfo; public PsnInfo PsnInfo; public GoogleInfo GoogleInfo; public XboxInfo XboxInfo; public CustomIdInfo CustomIdInfo; }
	public class VirtualCurrencyRechargeTime { }
	public class WriteServerCharacterEventRequest { public string PlayFabId; public string CharacterId; public string EventName; public DateTime? Timestamp; public Dictionary<string, object> Body; }
	public class WriteServerCharacterEventResult { public string EventId; }
	public class WriteServerPlayerEventRequest { public string PlayFabId; public string EventName; public DateTime? Timestamp; public Dictionary<string, object> Body; }
	public class WriteServerPlayerEventResult { public string EventId; }
	public class WriteTitleEventRequest { public string EventName; public DateTime? Timestamp; public Dictionary<string, object> Body; }
	public class WriteTitleEventResult { public string EventId; }
	public class XboxInfo { public string XboxUserId; }
}
