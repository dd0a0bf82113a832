// Stand-in for the PlayFab SDK's client API: each call goes to PlayFabStandIn.
using System;
using System.Collections.Generic;
using PlayFab.ClientModels;

namespace PlayFab
{
	/// <summary>
	/// Here customData and extraHeaders are ignored and the callback runs before the call returns,
	/// unlike the PlayFab SDK, which sends a web request, calls back later and hands customData
	/// back.
	/// </summary>
	public static class PlayFabClientAPI
	{
		public static void AddUsernamePassword(AddUsernamePasswordRequest request, Action<AddUsernamePasswordResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Client/AddUsernamePassword", request, resultCallback, errorCallback);
		public static void GetPlayerCombinedInfo(GetPlayerCombinedInfoRequest request, Action<GetPlayerCombinedInfoResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Client/GetPlayerCombinedInfo", request, resultCallback, errorCallback);
		public static void LoginWithAndroidDeviceID(LoginWithAndroidDeviceIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Client/LoginWithAndroidDeviceID", request, resultCallback, errorCallback);
		public static void RegisterForIOSPushNotification(RegisterForIOSPushNotificationRequest request, Action<RegisterForIOSPushNotificationResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Client/RegisterForIOSPushNotification", request, resultCallback, errorCallback);
		public static void RestoreIOSPurchases(RestoreIOSPurchasesRequest request, Action<RestoreIOSPurchasesResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Client/RestoreIOSPurchases", request, resultCallback, errorCallback);
		public static void ValidateIOSReceipt(ValidateIOSReceiptRequest request, Action<ValidateIOSReceiptResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabStandIn.Call("Client/ValidateIOSReceipt", request, resultCallback, errorCallback);
	}
}
