// Stand-in for the PlayFab SDK's server API: each call goes to PlayFabStandIn.
using System;
using System.Collections.Generic;
using PlayFab.ServerModels;

namespace PlayFab
{
	public static class PlayFabServerAPI
	{
		public static void AwardSteamAchievement(AwardSteamAchievementRequest request, Action<AwardSteamAchievementResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Server/AwardSteamAchievement", request, resultCallback, errorCallback);
		public static void GetCatalogItems(GetCatalogItemsRequest request, Action<GetCatalogItemsResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Server/GetCatalogItems", request, resultCallback, errorCallback);
		public static void GetPublisherData(GetPublisherDataRequest request, Action<GetPublisherDataResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Server/GetPublisherData", request, resultCallback, errorCallback);
		public static void GetTime(GetTimeRequest request, Action<GetTimeResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Server/GetTime", request, resultCallback, errorCallback);
		public static void GetTitleData(GetTitleDataRequest request, Action<GetTitleDataResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Server/GetTitleData", request, resultCallback, errorCallback);
		public static void GetTitleInternalData(GetTitleDataRequest request, Action<GetTitleDataResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Server/GetTitleInternalData", request, resultCallback, errorCallback);
		public static void GetTitleNews(GetTitleNewsRequest request, Action<GetTitleNewsResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Server/GetTitleNews", request, resultCallback, errorCallback);
		public static void SetPublisherData(SetPublisherDataRequest request, Action<SetPublisherDataResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Server/SetPublisherData", request, resultCallback, errorCallback);
		public static void SetTitleData(SetTitleDataRequest request, Action<SetTitleDataResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Server/SetTitleData", request, resultCallback, errorCallback);
		public static void SetTitleInternalData(SetTitleDataRequest request, Action<SetTitleDataResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Server/SetTitleInternalData", request, resultCallback, errorCallback);
		public static void UpdateSharedGroupData(UpdateSharedGroupDataRequest request, Action<UpdateSharedGroupDataResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Server/UpdateSharedGroupData", request, resultCallback, errorCallback);
	}
}
