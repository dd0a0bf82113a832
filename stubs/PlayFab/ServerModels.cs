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
	public class AuthenticateSessionTicketRequest { public string SessionTicket; }
	public class AuthenticateSessionTicketResult { }
	public class AwardSteamAchievementItem { public string PlayFabId; public string AchievementName; public bool Result; }
	public class AwardSteamAchievementRequest { public List<AwardSteamAchievementItem> Achievements; }
	public class AwardSteamAchievementResult { public List<AwardSteamAchievementItem> AchievementResults; }
	public class BanInfo { }
	public class BanRequest { }
	public class BanUsersRequest { public List<BanRequest> Bans; }
	public class BanUsersResult { public List<BanInfo> BanData; }
	public class CatalogItem { }
	public class CharacterLeaderboardEntry { }
	public class CharacterResult { }
	public class ConsumeItemRequest { public string PlayFabId; public string ItemInstanceId; public int ConsumeCount; public string CharacterId; }
	public class ConsumeItemResult { public string ItemInstanceId; public int RemainingUses; }
	public class DeleteCharacterFromUserRequest { public string PlayFabId; public string CharacterId; public bool SaveCharacterInventory; }
	public class DeleteCharacterFromUserResult { }
	public class DeleteUsersRequest { public List<string> PlayFabIds; public string TitleId; }
	public class DeleteUsersResult { }
	public class DeregisterGameRequest { public string LobbyId; }
	public class DeregisterGameResult { }
	public class EvaluateRandomResultTableRequest { public string TableId; public string CatalogVersion; }
	public class EvaluateRandomResultTableResult { public string ResultItemId; }
	public class GetActionGroupResult { }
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
	public class GetPublisherDataRequest { public List<string> Keys; }
	public class GetPublisherDataResult { public Dictionary<string, string> Data; }
	public class GetSegmentResult { }
	public class GetTimeRequest { }
	public class GetTimeResult { public DateTime Time; }
	public class GetTitleDataRequest { public List<string> Keys; }
	public class GetTitleDataResult { public Dictionary<string, string> Data; }
	public class GetTitleNewsRequest { public int Count; }
	public class GetTitleNewsResult { public List<TitleNewsItem> News; }
	public class ItemInstance { }
	public class ListUsersCharactersRequest { public string PlayFabId; }
	public class ListUsersCharactersResult { public List<CharacterResult> Characters; }
	public class PlayerLeaderboardEntry { }
	public class SetPublisherDataRequest { public string Key; public string Value; }
	public class SetPublisherDataResult { }
	public class SetTitleDataRequest { public string Key; public string Value; }
	public class SetTitleDataResult { }
	public class TitleNewsItem { }
	public class UpdateSharedGroupDataRequest { public string SharedGroupId; public Dictionary<string, string> Data; public List<string> KeysToRemove; public UserDataPermission Permission; }
	public class UpdateSharedGroupDataResult { }
	public enum UserDataPermission { Private, Public }
	public class UserDataRecord { }
	public class VirtualCurrencyRechargeTime { }
}
