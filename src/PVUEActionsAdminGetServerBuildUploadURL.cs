/*
 * Asks the PlayFab Admin API for an upload URL for the game server build named by buildID and
 * writes the returned URL into url. The call is asynchronous: success logs when log is set and
 * finishes the action, while failure stores the error text in error and fires errorEvent. Fetching
 * the URL does not register the build.
 */
using PlayFab;
using PlayFab.AdminModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Retrieves the pre-authorized URL for uploading a game server package containing a build (does not enable the build for use - see AddServerBuild).")]
	public class PVUEActionsAdminGetServerBuildUploadURL : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("Unique identifier of the game server build to upload.")]
		public FsmString buildID;

		/// <summary>
		/// url is written only on success, so after a failure it keeps its previous value.
		/// </summary>
		[ActionSection("Response Properties")]

		[RequiredField]
		[Tooltip("Pre-authorized URL for uploading the game server build package. (Read Only)")]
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
			GetServerBuildUploadURLRequest request = new GetServerBuildUploadURLRequest()
			{
				//RequestProperties
				BuildId = buildID.Value
			};

			PlayFabAdminAPI.GetServerBuildUploadUrl(request, (result) =>

			{
				//ResponseProperties
				url.Value = result.URL;

				if (log) { Debug.Log("PVUELog - Getting Server Build Upload URL was successful!"); }

				base.Finish();

			},
				(errorCall) =>
				{
					Debug.Log("PVUELog - There was an error Getting Server Build Upload URL! The error is: '" + errorCall.Error + "'!");

					//MiscellaneousProperties
					error.Value = errorCall.Error.ToString();

					Fsm.Event(errorEvent);
				});

		}

	}
}
