// Stand-in for the PlayFab service and the SDK's transport: every API call is handed to Answer, which the host sets.
using System;

namespace PlayFab
{
	public static class PlayFabStandIn
	{
		/// <summary>Gets the API name ("Server/GetFriendsList") and the request; returns the result, or a PlayFabError.</summary>
		public static Func<string, object, object> Answer;

		public static void Call<TResult>(string api, object request, Action<TResult> resultCallback, Action<PlayFabError> errorCallback)
		{
			object answer = Answer == null
				? new PlayFabError { Error = PlayFabErrorCode.ServiceUnavailable, ErrorMessage = "No PlayFab service answers " + api }
				: Answer(api, request);
			if (answer is PlayFabError error) errorCallback?.Invoke(error);
			else resultCallback?.Invoke((TResult)answer);
		}
	}

	public class PlayFabError
	{
		public PlayFabErrorCode Error;
		public string ErrorMessage;
	}

	public enum PlayFabErrorCode { ServiceUnavailable, InvalidParams, NotAuthorized }
}
