/*
 * Converts an FSM array of WeltaLin.ServerModels.UpdateBanRequest wrappers into PlayFab update
 * requests, sends them in one UpdateBans call, and wraps the returned ban records as
 * WeltaLin.ServerModels.BanInfo objects in banData. Both directions go through wrapper objects
 * because the FsmArrays are declared with those classes as element types. Success replaces banData
 * and finishes; failure stores the error text and sends errorEvent.
 */
using WeltaLin.ServerModels;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[TooltipAttribute("Updates information of a list of existing bans specified with Ban Ids.")]
	public class PVUEActionsServerUpdateBans : FsmStateAction
	{
		/// <summary>
		/// Must be bound to an FSM variable; its contents are read once, when the state is entered.
		/// </summary>
		[ActionSectionAttribute("Request Properties")]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(WeltaLin.ServerModels.UpdateBanRequest), "", 0, 0, 65536)]
		[TooltipAttribute("List of bans to be updated. Maximum 100.")]
		public FsmArray bans;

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
			// Each element is cast to this wrapper type; an element of another type throws.
			WeltaLin.ServerModels.UpdateBanRequest[] updatedBans = bans.Values.Cast<WeltaLin.ServerModels.UpdateBanRequest>().ToArray();
			// Holds only the inner PlayFab request of each wrapper; the wrappers themselves stay
			// in the FSM array unchanged.
			PlayFab.ServerModels.UpdateBanRequest[] updateBanRequests = new PlayFab.ServerModels.UpdateBanRequest[updatedBans.Length];

			for(int i = 0; i < updatedBans.Length; i++)
			{
				updateBanRequests[i] = updatedBans[i].updateBanRequest;
			}

			// The list keeps the order of the FSM array; an empty array sends an empty list.
			UpdateBansRequest request = new UpdateBansRequest { Bans = new List<PlayFab.ServerModels.UpdateBanRequest>(updateBanRequests) };

			PlayFabServerAPI.UpdateBans(request, result =>
				{
					// One BanInfo wrapper per returned record, in the reply's order.
					WeltaLin.ServerModels.BanInfo[] bansInfo = new WeltaLin.ServerModels.BanInfo[result.BanData.Count];
					for(int i = 0; i < result.BanData.Count; i++)
					{
						bansInfo[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.BanInfo>();
						bansInfo[i].banInfo = result.BanData[i];
					}
					// Replaces the whole array, dropping entries from any earlier run.
					banData.Values = bansInfo;

					if(log) // Debug Info
					{
						Debug.Log("PVUELog - Updating Bans was successful! (Server)");
					}

					Finish();
				},
				errorCall =>
				{
					Debug.Log("PVUELog - There was an error Updating Bans (Server)! The error is: \'" + errorCall.Error + "\'!");
					error.Value = errorCall.Error.ToString();
					Fsm.Event(errorEvent);
				});
		}
	}
}
