/*
 * PlayMaker action that bans users through the PlayFab Admin API. On entering the state it unwraps
 * the wrapper objects in the bans array into PlayFab ban requests and sends them all in one
 * BanUsers call. On success it wraps each returned ban record in a new BanInfo ScriptableObject,
 * stores the array in banData and finishes. On failure it logs, writes the error text to error and
 * fires errorEvent without calling Finish.
 */
using HutongGames.PlayMaker;
using PlayFab;
using UnityEngine;
using PlayFab.AdminModels;
using WeltaLin.AdminModels;
using System.Collections.Generic;
using System.Linq;

namespace HutongGames.PlayMaker.Actions {

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Bans users by PlayFab ID with optional IP address, or MAC address for the provided game.")]
	public class PVUEActionsAdminBanUsers : FsmStateAction {
		
		[ActionSection("Request Properties")]

		[UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.AdminModels.BanRequest), "", 0, 0, 65536)]
        [Tooltip("List of ban requests to be applied. Maximum 100.")]
		public FsmArray bans;
		[ActionSection("Response Properties")]

        [ArrayEditor(typeof(WeltaLin.AdminModels.BanInfo), "", 0, 0, 65536)]
        [Tooltip("Information on the bans that were applied.")]
        public FsmArray banData; 

		[ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
		public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
		
		public override void OnEnter()
		{
            // Cast throws if any array element is not a WeltaLin BanRequest; an empty array still
            // sends a request, with an empty Bans list.
            var ban = bans.Values.Cast<WeltaLin.AdminModels.BanRequest>().ToArray();

            PlayFab.AdminModels.BanRequest[] convertValuesToBanReq = new PlayFab.AdminModels.BanRequest[ban.Length];
            
            for (var i = 0; i <= ban.Length - 1; i++) {
                convertValuesToBanReq[i] = ban[i].banRequest;
            }

            BanUsersRequest request = new BanUsersRequest {
                Bans = new List<PlayFab.AdminModels.BanRequest>(convertValuesToBanReq)
            };

            PlayFabAdminAPI.BanUsers(request, result =>
            {
                var bansInfo = new WeltaLin.AdminModels.BanInfo[result.BanData.Count];
                for (var i = 0; i < result.BanData.Count; i++)
                {
                    // Each entry gets a fresh ScriptableObject instance, so repeated runs create
                    // new objects rather than reusing the ones already in banData.
                    bansInfo[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.BanInfo>();
                    bansInfo[i].banInfo = result.BanData[i];
                }

                banData.Values = bansInfo;

                if (log) Debug.Log("PVUELog - Banning Users was successful! (Admin)");

                Finish();

            }, (errorCall) =>
            {
                Debug.Log("PVUELog - There was an error Banning Users! (Admin) The error is: '" + errorCall.Error + "'!");

                error.Value = errorCall.Error.ToString();
                // Finish is not called on this path, so leaving the state depends on the
                // transition bound to errorEvent.
                Fsm.Event(errorEvent);

            }, null, null);

            
			
		}
		
	}
	
}
