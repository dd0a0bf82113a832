// Stand-in for the PlayFab SDK's server models: plain records with the fields the project reads and writes.
using System;
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
	public class AdCampaignAttribution { }
	public class AwardSteamAchievementItem { }
	public class AwardSteamAchievementRequest { public List<AwardSteamAchievementItem> Achievements; }
	public class AwardSteamAchievementResult { public List<AwardSteamAchievementItem> AchievementResults; }
	public class BanInfo { }
	public class CatalogItem { }
	public class GetCatalogItemsRequest { public string CatalogVersion; }
	public class GetCatalogItemsResult { public List<CatalogItem> Catalog; }
	public class GetPublisherDataRequest { public List<string> Keys; }
	public class GetPublisherDataResult { public Dictionary<string, string> Data; }
	public class GetTimeRequest { }
	public class GetTimeResult { public DateTime Time; }
	public class GetTitleDataRequest { public List<string> Keys; }
	public class GetTitleDataResult { public Dictionary<string, string> Data; }
	public class GetTitleNewsRequest { public int Count; }
	public class GetTitleNewsResult { public List<TitleNewsItem> News; }
	public class SetPublisherDataRequest { public string Key; public string Value; }
	public class SetPublisherDataResult { }
	public class SetTitleDataRequest { public string Key; public string Value; }
	public class SetTitleDataResult { }
	public class TitleNewsItem { }
	public class UpdateSharedGroupDataRequest { public string SharedGroupId; public Dictionary<string, string> Data; public List<string> KeysToRemove; public UserDataPermission Permission; }
	public class UpdateSharedGroupDataResult { }
	public enum UserDataPermission { Private, Public }
}
