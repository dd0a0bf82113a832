// Stand-in for the PlayFab SDK's admin models: plain records with the fields the project reads and writes.
using System;
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
	public class AdCampaignAttribution { public string Platform; public string CampaignId; public DateTime AttributedAt; }
	public class AddPlayerTagRequest { public string PlayFabId; public string TagName; }
	public class AddPlayerTagResult { }
	public class AddServerBuildRequest { public string BuildId; public int MaxGamesPerHost; public int MinFreeGameSlots; public string CommandLineTemplate; public string ExecutablePath; public List<Region> ActiveRegions; public string Comment; }
	public class AddServerBuildResult { public string BuildId; public List<Region> ActiveRegions; public int MaxGamesPerHost; public int MinFreeGameSlots; public string CommandLineTemplate; public string ExecutablePath; public string Comment; public string TitleId; public DateTime Timestamp; public string Status; }
	/// <summary>
	/// Has no fields in this stub, while the SDK's ban record carries the ban id, player id,
	/// reason, IP and MAC addresses, creation and expiry times and an active flag.
	/// </summary>
	public class BanInfo { }
	/// <summary>
	/// Empty here; in the SDK a ban request names the player and can give a reason, duration in
	/// hours and IP or MAC address.
	/// </summary>
	public class BanRequest { }
	public class BanUsersRequest { public List<BanRequest> Bans; }
	public class BanUsersResult { public List<BanInfo> BanData; }
	public class BlankResult { }
	public class CatalogItem { public string DisplayName; public string Description; public string ItemId; public string ItemClass; public string CatalogVersion; public string CustomData; public Dictionary<string, uint> VirtualCurrencyPrices; public Dictionary<string, uint> RealCurrencyPrices; public List<string> Tags; public bool CanBecomeCharacter; public bool IsStackable; public bool IsTradable; public string ItemImageUrl; public CatalogItemConsumableInfo Consumable; public CatalogItemContainerInfo Container; public CatalogItemBundleInfo Bundle; }
	public class CatalogItemBundleInfo { public List<string> BundledItems; public List<string> BundledResultTables; public Dictionary<string, uint> BundledVirtualCurrencies; }
	public class CatalogItemConsumableInfo { public uint? UsageCount; public string UsagePeriodGroup; public uint? UsagePeriod; }
	public class CatalogItemContainerInfo { public string KeyItemId; public List<string> ItemContents; public List<string> ResultTableContents; public Dictionary<string, uint> VirtualCurrencyContents; }
	public class ContentInfo { public string Key; public uint Size; public DateTime LastModified; }
	public class CreatePlayerStatisticDefinitionRequest { public string StatisticName; public StatisticResetIntervalOption VersionChangeInterval; public StatisticAggregationMethod AggregationMethod; }
	public class CreatePlayerStatisticDefinitionResult { public PlayerStatisticDefinition Statistic; }
	public class DeleteContentRequest { public string Key; }
	public class DeleteContentResult { }
	public class DeleteStoreRequest { public string CatalogVersion; public string StoreId; }
	public class DeleteStoreResult { }
	public class DeleteUsersRequest { public List<string> PlayFabIds; public string TitleId; }
	public class DeleteUsersResult { }
	public class GameModeInfo { public string Gamemode; public uint MinPlayerCount; public uint MaxPlayerCount; }
	public class GetActionGroupResult { public string Name; public string Id; }
	public class GetAllActionGroupsRequest { }
	public class GetAllActionGroupsResult { public List<GetActionGroupResult> ActionGroups; }
	public class GetAllSegmentsRequest { }
	public class GetAllSegmentsResult { public List<GetSegmentResult> Segments; }
	public class GetContentListRequest { public string Prefix; }
	public class GetContentListResult { public int ItemCount; public uint TotalSize; public List<ContentInfo> Contents; }
	public class GetContentUploadUrlRequest { public string Key; public string ContentType; }
	public class GetContentUploadUrlResult { public string URL; }
	public class GetDataReportRequest { public string ReportName; public int Year; public int Month; public int Day; }
	public class GetDataReportResult { public string DownloadUrl; }
	public class GetMatchmakerGameInfoRequest { public string LobbyId; }
	public class GetMatchmakerGameInfoResult { public string LobbyId; public string TitleId; public string Mode; public string BuildVersion; public string ServerAddress; public uint ServerPort; public DateTime StartTime; public DateTime EndTime; public string Region; public List<string> Players; }
	public class GetMatchmakerGameModesRequest { public string BuildVersion; }
	public class GetMatchmakerGameModesResult { public List<GameModeInfo> GameModes; }
	public class GetPlayerStatisticDefinitionsRequest { }
	public class GetPlayerStatisticDefinitionsResult { public List<PlayerStatisticDefinition> Statistics; }
	public class GetPlayerStatisticVersionsRequest { public string StatisticName; }
	public class GetPlayerStatisticVersionsResult { public List<PlayerStatisticVersion> StatisticVersions; }
	public class GetPlayerTagsRequest { public string PlayFabId; public string Namespace; }
	public class GetPlayerTagsResult { public string PlayFabId; public List<string> Tags; }
	public class GetPlayersInSegmentRequest { public string SegmentId; public uint SecondsToLive; public uint MaxBatchSize; public string ContinuationToken; }
	public class GetPlayersInSegmentResult { public int ProfilesInSegment; public string ContinuationToken; public List<PlayerProfile> PlayerProfiles; }
	public class GetPlayersSegmentsRequest { public string PlayFabId; }
	public class GetPlayersSegmentsResult { public List<GetSegmentResult> Segments; }
	public class GetSegmentResult { public string Id; public string Name; public string ABTestParent; }
	public class GetServerBuildInfoRequest { public string BuildId; }
	public class GetServerBuildInfoResult { public string BuildId; public List<Region> ActiveRegions; public int MaxGamesPerHost; public int MinFreeGameSlots; public string Comment; public string TitleId; public DateTime Timestamp; public string Status; public string ErrorMessage; }
	public class GetServerBuildUploadURLRequest { public string BuildId; }
	public class GetServerBuildUploadURLResult { public string URL; }
	public class GetUserBansRequest { public string PlayFabId; }
	public class GetUserBansResult { public List<BanInfo> BanData; }
	public class GetUserDataRequest { public List<string> Keys; public string PlayFabId; public uint IfChangedFromDataVersion; }
	public class GetUserDataResult { public Dictionary<string, UserDataRecord> Data; public uint DataVersion; public string PlayFabId; }
	public class IncrementPlayerStatisticVersionRequest { public string StatisticName; }
	public class IncrementPlayerStatisticVersionResult { public PlayerStatisticVersion StatisticVersion; }
	public class ItemGrant { public string PlayFabId; public string ItemId; public string Annotation; public string CharacterId; public Dictionary<string, string> Data; public List<string> KeysToRemove; }
	public class ListBuildsRequest { }
	public class ListBuildsResult { public List<GetServerBuildInfoResult> Builds; }
	public class ListVirtualCurrencyTypesRequest { }
	public class ListVirtualCurrencyTypesResult { public List<VirtualCurrencyData> VirtualCurrencies; }
	public class LookupUserAccountInfoRequest { public string PlayFabId; public string Username; public string Email; public string TitleDisplayName; }
	public class LookupUserAccountInfoResult { public UserAccountInfo UserInfo; }
	public class ModifyMatchmakerGameModesRequest { public string BuildVersion; public List<GameModeInfo> GameModes; }
	public class ModifyMatchmakerGameModesResult { }
	public class ModifyServerBuildRequest { public string BuildId; public int MaxGamesPerHost; public int MinFreeGameSlots; public DateTime? Timestamp; public string CommandLineTemplate; public string ExecutablePath; public List<Region> ActiveRegions; public string Comment; }
	public class ModifyServerBuildResult { public string BuildId; public List<Region> ActiveRegions; public int MaxGamesPerHost; public int MinFreeGameSlots; public string CommandLineTemplate; public string ExecutablePath; public string Comment; public string TitleId; public DateTime Timestamp; public string Status; }
	public class PlayerLinkedAccount { public string PlatformUserId; public string Username; public string Email; public string Platform; }
	public class PlayerProfile { public string PlayerId; public string TitleId; public string DisplayName; public string PublisherId; public Dictionary<string, int> Statistics; public uint TotalValueToDateInUSD; public Dictionary<string, uint> ValuesToDate; public Dictionary<string, int> VirtualCurrencyBalances; public List<AdCampaignAttribution> AdCampaignAttributions; public List<PushNotificationRegistration> PushNotificationRegistrations; public List<PlayerLinkedAccount> LinkedAccounts; public List<PlayerStatistic> PlayerStatistics; public string Origination; public DateTime Created; public DateTime LastLogin; public DateTime? BannedUntil; public List<string> Tags; }
	public class PlayerStatistic { public string Id; public string Name; public uint StatisticValue; public uint StatisticVersion; }
	public class PlayerStatisticDefinition { public string StatisticName; public uint CurrentVersion; public StatisticResetIntervalOption VersionChangeInterval; public StatisticAggregationMethod AggregationMethod; }
	public class PlayerStatisticVersion { public string StatisticName; public uint Version; public string ArchiveDownloadUrl; public DateTime ScheduledActivationTime; public DateTime ActivationTime; public DateTime ScheduledDeactivationTime; public DateTime DeactivationTime; public string Status; }
	public class PushNotificationRegistration { public string NotificationEndpointARN; public string Platform; }
	public class RandomResultTable { public string TableId; public List<ResultTableNode> Nodes; }
	public class RandomResultTableListing { public string CatalogVersion; public string TableId; public List<ResultTableNode> Nodes; }
	public class RefundPurchaseRequest { public string PlayFabId; public string OrderId; public string Reason; }
	public class RefundPurchaseResult { public string PurchaseStatus; }
	/// <summary>
	/// Only two members here; the SDK's Region enum lists more regions, so any other name fails to
	/// compile or parse against this stub.
	/// </summary>
	public enum Region { USCentral, EUWest }
	public class RemovePlayerTagRequest { public string PlayFabId; public string TagName; }
	public class RemovePlayerTagResult { }
	public class RemoveServerBuildRequest { public string BuildId; }
	public class RemoveServerBuildResult { }
	public class RemoveVirtualCurrencyTypesRequest { public List<VirtualCurrencyData> VirtualCurrencies; }
	public class ResetCharacterStatisticsRequest { public string PlayFabId; public string CharacterId; }
	public class ResetCharacterStatisticsResult { }
	public class ResetUserStatisticsRequest { public string PlayFabId; }
	public class ResetUserStatisticsResult { }
	public class ResetUsersRequest { public List<UserCredentials> Users; }
	public class ResetUsersResult { }
	public enum ResolutionOutcome { Revoke, Reinstate }
	public class ResolvePurchaseDisputeRequest { public string PlayFabId; public string OrderId; public string Reason; public ResolutionOutcome Outcome; }
	public class ResolvePurchaseDisputeResult { public string PurchaseStatus; }
	public class ResultTableNode { public ResultTableNodeType ResultItemType; public string ResultItem; public int Weight; }
	public enum ResultTableNodeType { ItemId, TableId }
	public class RevokeAllBansForUserRequest { public string PlayFabId; }
	public class RevokeAllBansForUserResult { public List<BanInfo> BanData; }
	public class RevokeBansRequest { public List<string> BanIds; }
	public class RevokeBansResult { public List<BanInfo> BanData; }
	public class SendAccountRecoveryEmailRequest { public string Email; }
	public class SendAccountRecoveryEmailResult { }
	public class SetTitleDataRequest { public string Key; public string Value; }
	public class SetTitleDataResult { }
	public class SetupPushNotificationRequest { public string Name; public string Platform; public string Key; public string Credential; public bool OverwriteOldARN; }
	public class SetupPushNotificationResult { }
	/// <summary>
	/// Only Last and Sum here; the SDK's enum also has Min and Max.
	/// </summary>
	public enum StatisticAggregationMethod { Last, Sum }
	/// <summary>
	/// Only Never and Day here; the SDK also offers Hour, Week and Month.
	/// </summary>
	public enum StatisticResetIntervalOption { Never, Day }
	public class StoreItem { public string ItemId; public Dictionary<string, uint> VirtualCurrencyPrices; public Dictionary<string, uint> RealCurrencyPrices; }
	/// <summary>
	/// Empty here, whereas the SDK's request names a ban id and may set a new reason, expiry,
	/// permanence, active state and IP or MAC address.
	/// </summary>
	public class UpdateBanRequest { }
	public class UpdateBansRequest { public List<UpdateBanRequest> Bans; }
	public class UpdateBansResult { public List<BanInfo> BanData; }
	public class UpdateCatalogItemsRequest { public string CatalogVersion; public List<CatalogItem> Catalog; }
	public class UpdateCatalogItemsResult { }
	public class UpdatePlayerStatisticDefinitionRequest { public string StatisticName; public StatisticResetIntervalOption VersionChangeInterval; public StatisticAggregationMethod AggregationMethod; }
	public class UpdatePlayerStatisticDefinitionResult { public PlayerStatisticDefinition Statistic; }
	public class UpdateRandomResultTablesRequest { public string CatalogVersion; public List<RandomResultTable> Tables; }
	public class UpdateRandomResultTablesResult { }
	public class UpdateStoreItemsRequest { public string StoreId; public string CatalogVersion; public List<StoreItem> Store; }
	public class UpdateStoreItemsResult { }
	public class UpdateUserTitleDisplayNameRequest { public string PlayFabId; public string DisplayName; }
	public class UpdateUserTitleDisplayNameResult { public string DisplayName; }
	/// <summary>
	/// No fields in this stub; the SDK's account info carries the PlayFab id, username, creation
	/// time and per-platform details such as TitleInfo and PrivateInfo.
	/// </summary>
	public class UserAccountInfo { }
	public class UserCredentials { public string Username; public string Password; }
	/// <summary>
	/// Empty here; the SDK's record has Value, LastUpdated and Permission.
	/// </summary>
	public class UserDataRecord { }
	public class VirtualCurrencyData { public string CurrencyCode; public string DisplayName; public int InitialDeposit; public int RechargeRate; public int RechargeMax; }
}
