/*
 * Revokes a chosen set of bans through the PlayFab server API, identified by ban ID rather than by
 * user, and exposes the bans listed in the reply as WeltaLin.ServerModels.BanInfo wrappers in
 * banData. The IDs are gathered from the FSM strings into a plain list before the request is sent.
 * Success replaces banData and finishes; failure stores the error text and sends errorEvent.
 */
using WeltaLin.ServerModels;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[TooltipAttribute("Revoke all active bans specified with BanId.")]
	public class PVUEActionsServerRevokeBans : FsmStateAction
	{
		/// <summary>
		/// Each entry supplies one ban ID, copied in order into the request.
		/// </summary>
		[ActionSectionAttribute("Request Properties")]
		[TooltipAttribute("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString[] banIDs;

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
			// The request takes plain strings, so each FsmString's value is copied out; an empty
			// array sends an empty list.
			List<string> theIDs = new List<string>();

			for(int i = 0; i < banIDs.Length; i++)
			{
				theIDs.Add(banIDs[i].Value);
			}

			RevokeBansRequest request = new RevokeBansRequest { BanIds = theIDs };

			PlayFabServerAPI.RevokeBans(request, result =>
				{
					// The wrapper array matches the reply's list in length and order.
					WeltaLin.ServerModels.BanInfo[] bansInfo = new WeltaLin.ServerModels.BanInfo[result.BanData.Count];
					for(int i = 0; i < result.BanData.Count; i++)
					{
						// Each PlayFab record needs a new ScriptableObject wrapper to be stored in
						// the FsmArray.
						bansInfo[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.BanInfo>();
						bansInfo[i].banInfo = result.BanData[i];
					}
					// Replaces the whole array, dropping entries from any earlier run.
					banData.Values = bansInfo;

					if(log) // Debug Info
					{
						Debug.Log("PVUELog - Revoking Bans was successful! (Server)");
					}

					Finish();
				},
				errorCall =>
				{
					Debug.Log("PVUELog - There was an error Revoking Bans! (Server) The error is: \'" + errorCall.Error + "\'!");
					error.Value = errorCall.Error.ToString();
					Fsm.Event(errorEvent);
				});
		}
	}
}
