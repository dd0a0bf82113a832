// Stand-in for the PlayFab SDK's matchmaker API: each call goes to PlayFabStandIn.
using System;
using System.Collections.Generic;
using PlayFab.MatchmakerModels;

namespace PlayFab
{
	public static class PlayFabMatchmakerAPI
	{
		/// <summary>
		/// In this stub the callback runs before the call returns and customData and extraHeaders
		/// are dropped, while the PlayFab SDK sends a web request and calls back later.
		/// </summary>
		public static void AuthUser(AuthUserRequest request, Action<AuthUserResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Matchmaker/AuthUser", request, resultCallback, errorCallback);
		public static void PlayerJoined(PlayerJoinedRequest request, Action<PlayerJoinedResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Matchmaker/PlayerJoined", request, resultCallback, errorCallback);
		public static void PlayerLeft(PlayerLeftRequest request, Action<PlayerLeftResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Matchmaker/PlayerLeft", request, resultCallback, errorCallback);
		public static void StartGame(StartGameRequest request, Action<StartGameResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Matchmaker/StartGame", request, resultCallback, errorCallback);
		public static void UserInfo(UserInfoRequest request, Action<UserInfoResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Matchmaker/UserInfo", request, resultCallback, errorCallback);
	}
}
