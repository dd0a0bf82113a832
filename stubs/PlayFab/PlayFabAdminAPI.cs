// Stand-in for the PlayFab SDK's admin API: each call goes to PlayFabStandIn.
using System;
using System.Collections.Generic;
using PlayFab.AdminModels;

namespace PlayFab
{
	public static class PlayFabAdminAPI
	{
		public static void AddPlayerTag(AddPlayerTagRequest request, Action<AddPlayerTagResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Admin/AddPlayerTag", request, resultCallback, errorCallback);
		public static void AddServerBuild(AddServerBuildRequest request, Action<AddServerBuildResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Admin/AddServerBuild", request, resultCallback, errorCallback);
		public static void BanUsers(BanUsersRequest request, Action<BanUsersResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Admin/BanUsers", request, resultCallback, errorCallback);
		public static void CreatePlayerStatisticDefinition(CreatePlayerStatisticDefinitionRequest request, Action<CreatePlayerStatisticDefinitionResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Admin/CreatePlayerStatisticDefinition", request, resultCallback, errorCallback);
		public static void DeleteContent(DeleteContentRequest request, Action<DeleteContentResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Admin/DeleteContent", request, resultCallback, errorCallback);
		public static void DeleteStore(DeleteStoreRequest request, Action<DeleteStoreResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Admin/DeleteStore", request, resultCallback, errorCallback);
		public static void DeleteUsers(DeleteUsersRequest request, Action<DeleteUsersResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Admin/DeleteUsers", request, resultCallback, errorCallback);
		public static void GetAllActionGroups(GetAllActionGroupsRequest request, Action<GetAllActionGroupsResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Admin/GetAllActionGroups", request, resultCallback, errorCallback);
		public static void GetAllSegments(GetAllSegmentsRequest request, Action<GetAllSegmentsResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Admin/GetAllSegments", request, resultCallback, errorCallback);
		public static void GetContentList(GetContentListRequest request, Action<GetContentListResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Admin/GetContentList", request, resultCallback, errorCallback);
		public static void GetContentUploadUrl(GetContentUploadUrlRequest request, Action<GetContentUploadUrlResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Admin/GetContentUploadUrl", request, resultCallback, errorCallback);
		public static void GetDataReport(GetDataReportRequest request, Action<GetDataReportResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Admin/GetDataReport", request, resultCallback, errorCallback);
		public static void GetMatchmakerGameInfo(GetMatchmakerGameInfoRequest request, Action<GetMatchmakerGameInfoResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Admin/GetMatchmakerGameInfo", request, resultCallback, errorCallback);
		public static void GetMatchmakerGameModes(GetMatchmakerGameModesRequest request, Action<GetMatchmakerGameModesResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Admin/GetMatchmakerGameModes", request, resultCallback, errorCallback);
		public static void GetPlayerSegments(GetPlayersSegmentsRequest request, Action<GetPlayersSegmentsResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Admin/GetPlayerSegments", request, resultCallback, errorCallback);
		public static void GetPlayerStatisticDefinitions(GetPlayerStatisticDefinitionsRequest request, Action<GetPlayerStatisticDefinitionsResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Admin/GetPlayerStatisticDefinitions", request, resultCallback, errorCallback);
	}
}
