/*
 * Requests a URL for uploading a title content file under key with the given MIME type, and writes
 * it to url once the asynchronous PlayFab Admin call succeeds. The action itself sends no content;
 * it only fetches the URL. On failure it stores the error text in error and fires errorEvent
 * instead of finishing.
 */
using PlayFab;
using PlayFab.AdminModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Retrieves the pre-signed URL for uploading a content file. A subsequent HTTP PUT to the returned URL uploads the content.")]
	public class PVUEActionsAdminGetContentUploadURL : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("Key of the content item to upload, usually formatted as a path, e.g. images/a.png.")]
		public FsmString key;

		/// <summary>
		/// Sent as entered. An empty value is passed through to the service and is not replaced
		/// here.
		/// </summary>
		[Tooltip("A standard MIME type describing the format of the contents. The same MIME type has to be set in the header when uploading the content. If not specified, the MIME type is 'binary/octet-stream' by default.")]
		public FsmString contentType;

		[ActionSection("Response Properties")]

		[Tooltip("UURL for uploading content via HTTP PUT method. The URL will expire in 1 hour.")]
		public FsmString url;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			GetContentUploadUrlRequest request = new GetContentUploadUrlRequest()
			{
				//RequestProperties
				Key = key.Value,
				ContentType = contentType.Value
			};

			PlayFabAdminAPI.GetContentUploadUrl(request, (result) =>

			{
				//ResponseProperties
				url.Value = result.URL;

				if (log) { Debug.Log("PVUELog - Getting Content Upload URL was successful!"); }

				// url is written before Finish, so it is already set when the state completes.
				base.Finish();

			},
				(errorCall) =>
				{
					Debug.Log("PVUELog - There was an error Getting Content Upload URL! The error is: '" + errorCall.Error + "'!");

					//MiscellaneousProperties
					error.Value = errorCall.Error.ToString();

					Fsm.Event(errorEvent);
				});

		}

	}
}
