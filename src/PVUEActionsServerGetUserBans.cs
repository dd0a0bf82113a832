/*
 * Asks the PlayFab server API for the bans on one user and exposes them to the FSM as an array of
 * wrapper objects. Each PlayFab ban record in the reply is placed in a new
 * WeltaLin.ServerModels.BanInfo instance, the element type banData is declared with. Success ends
 * with Finish; failure stores the error text and sends errorEvent without finishing.
 */
using WeltaLin.ServerModels;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[TooltipAttribute("Gets all bans for a user.")]
	public class PVUEActionsServerGetUserBans : FsmStateAction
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
			GetUserBansRequest request = new GetUserBansRequest { PlayFabId = playfabID.Value };

			PlayFabServerAPI.GetUserBans(request, result =>
				{
					// The wrapper array has the same length and order as the response list; an
					// empty list gives an empty array.
					WeltaLin.ServerModels.BanInfo[] bansInfo = new WeltaLin.ServerModels.BanInfo[result.BanData.Count];
					for(int i = 0; i < result.BanData.Count; i++)
					{
						// CreateInstance is used because the wrapper is a ScriptableObject; every
						// successful call makes fresh instances.
						bansInfo[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.BanInfo>();
						bansInfo[i].banInfo = result.BanData[i];
					}
					// The whole array is replaced, so entries from an earlier run are dropped.
					banData.Values = bansInfo;

					if(log) // Debug Info
					{
						Debug.Log("PVUELog - Getting User Bans was successful!");
					}

					Finish();
				},
				errorCall =>
				{
					Debug.Log("PVUELog - There was an error Getting User Bans! The error is: \'" + errorCall.Error + "\'!");
					error.Value = errorCall.Error.ToString();
					Fsm.Event(errorEvent);
				});
		}
	}
}
