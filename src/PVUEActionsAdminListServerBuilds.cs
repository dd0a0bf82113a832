/*
 * Retrieves the game server builds defined for the title through the PlayFab Admin API and exposes
 * them as one FSM array. The request carries no parameters. The asynchronous success callback
 * wraps each returned build record in a new WeltaLin GetServerBuildInfoResult ScriptableObject,
 * stores the array in builds and finishes. Failure stores the error text and fires errorEvent.
 */
using PlayFab;
using PlayFab.AdminModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Retrieves the build details for all game server executables which are currently defined for the title.")]
	public class PVUEActionsAdminListServerBuilds : FsmStateAction
	{
		[ActionSection("Response Properties")]

		[UIHint(UIHint.Variable)]
		[Tooltip("Array of uploaded game server builds. (Read Only)")]
		[ArrayEditor(typeof(WeltaLin.AdminModels.GetServerBuildInfoResult), "", 0, 0, 65536)]
		public FsmArray builds;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			// The empty initializer means the request sends no filters.
			ListBuildsRequest request = new ListBuildsRequest()
			{

			};

			PlayFabAdminAPI.ListServerBuilds(request, (result) =>

			{
				//ResponseProperties
				WeltaLin.AdminModels.GetServerBuildInfoResult[] buildInfos = new WeltaLin.AdminModels.GetServerBuildInfoResult[result.Builds.Count];

				// Wrapping keeps the order of result.Builds, and an empty list yields an empty
				// builds array.
				for (int i = 0; i < result.Builds.Count; i++)
				{
					buildInfos[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.GetServerBuildInfoResult>();
					buildInfos[i].getServerBuildInfoResult = result.Builds[i];
				}

				builds.Values = buildInfos;

				if (log) { Debug.Log("PVUELog - Listing Server Builds was successful!"); }

				base.Finish();

			},
				(errorCall) =>
				{
					Debug.Log("PVUELog - There was an error Listing Server Builds! The error is: '" + errorCall.Error + "'!");

					//MiscellaneousProperties
					error.Value = errorCall.Error.ToString();

					Fsm.Event(errorEvent);
				});

		}

	}
}
