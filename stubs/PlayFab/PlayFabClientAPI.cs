// Stand-in for the PlayFab SDK's client API: each call goes to PlayFabStandIn.
using System;
using PlayFab.ClientModels;

namespace PlayFab
{
	public static class PlayFabClientAPI
	{
		public static void LoginWithAndroidDeviceID(LoginWithAndroidDeviceIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback) => PlayFabStandIn.Call("Client/LoginWithAndroidDeviceID", request, resultCallback, errorCallback);
	}
}
