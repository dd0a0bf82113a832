/*
 * Revokes every active ban on one user through the PlayFab server API and exposes the bans listed
 * in the reply as an array of WeltaLin.ServerModels.BanInfo wrappers. The request carries only the
 * user ID read at state entry. Success replaces banData and calls Finish; failure stores the error
 * text and sends errorEvent without finishing.
 */
using WeltaLin.ServerModels;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[TooltipAttribute("Revoke all active bans for a user.")]
	public class PVUEActionsServerRevokeAllBansForUser : FsmStateAction
	{
		[ActionSectionAttribute("Request Properties")]
		[TooltipAttribute("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;

		[ActionSectionAttribute("Response Properties")]
		[ArrayEditor(typeof(WeltaLin.ServerModels.BanInfo), "", 0, 0, 65536)]
		[TooltipAttribute("Information on the bans that were applied.")]
		public FsmArray banData;

		[ActionSectionAttribute("Miscellaneous Properties")]
		[TooltipAttribute("Gets the error string fired.")]
		public FsmString error;

		[TooltipAttribute("Turn on the provide the debug info.")]
		public bool log;

		[TooltipAttribute("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
			
		public override void OnEnter()
		{
			RevokeAllBansForUserRequest request = new RevokeAllBansForUserRequest { PlayFabId = playfabID.Value };

			PlayFabServerAPI.RevokeAllBansForUser(request, result =>
				{
					// One wrapper per returned ban, in the reply's order; an empty list leaves
					// banData as an empty array.
					WeltaLin.ServerModels.BanInfo[] bansInfo = new WeltaLin.ServerModels.BanInfo[result.BanData.Count];
					for(int i = 0; i < result.BanData.Count; i++)
					{
						// The wrapper is a ScriptableObject, so it must come from CreateInstance
						// rather than a constructor; each success creates new instances.
						bansInfo[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.BanInfo>();
						bansInfo[i].banInfo = result.BanData[i];
					}
					// Assigning a new array discards whatever banData held from an earlier run.
					banData.Values = bansInfo;

					if(log) // Debug Info
					{
						Debug.Log("PVUELog - Revoking All Bans For User was successful! (Server)");
					}

					Finish();
				},
				errorCall =>
				{
					// Logged even when log is off.
					Debug.Log("PVUELog - There was an error Revoking All Bans For User! (Server) The error is: \'" + errorCall.Error + "\'!");
					error.Value = errorCall.Error.ToString();
					Fsm.Event(errorEvent);
				});
		}
	}
}
