/*
 * PlayMaker action that fetches every ban recorded for one PlayFab user via the Admin API. On
 * success each returned ban record is wrapped in a new BanInfo ScriptableObject, the array
 * replaces banData and the action finishes; on failure the error text goes to error and errorEvent
 * fires.
 */
using HutongGames.PlayMaker;
using PlayFab;
using UnityEngine;
using PlayFab.AdminModels;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions {

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Gets all bans for a user.")]
	public class PVUEActionsAdminGetUserBans : FsmStateAction {
		
		[ActionSection("Request Properties")]
        
		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;
		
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
            // playfabID is sent as it stands, with no empty check before the call.
            GetUserBansRequest GetUserBansRequest = new GetUserBansRequest {
                PlayFabId = playfabID.Value
            };

            PlayFabAdminAPI.GetUserBans(GetUserBansRequest, result =>
            {
                // The array is sized to the result count, so a user with no bans yields an empty
                // banData rather than null.
                var ban = new WeltaLin.AdminModels.BanInfo[result.BanData.Count];
                for (var i = 0; i < result.BanData.Count; i++)
                {
                    ban[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.BanInfo>();
                    ban[i].banInfo = result.BanData[i];
                }

                banData.Values = ban;

                if (log) Debug.Log("PVUELog - Getting User Bans was successful! (Admin)");

                Finish();

            }, (errorCall) =>
            {
                Debug.Log("PVUELog - There was an error Getting User Bans! (Admin) The error is: '" + errorCall.Error + "'!");

                error.Value = errorCall.Error.ToString();
                // The error path leaves banData unchanged and does not call Finish.
                Fsm.Event(errorEvent);

            }, null, null);	
		}
		
	}
	
}
