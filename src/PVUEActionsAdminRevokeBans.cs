/*
 * Revokes a chosen set of bans through the PlayFab admin API, reading the ban ids from an array of
 * string variables, and stores the returned ban records in banData as BanInfo scriptable object
 * wrappers. OnEnter sends the request, and the result arrives in a callback. Success replaces
 * banData and calls Finish, while failure writes the error text to error and fires errorEvent.
 */
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Revoke all active bans specified with BanId.")]
    public class PVUEActionsAdminRevokeBans : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString[] banIDs;

        [ActionSection("Response Properties")]
        [ArrayEditor(typeof(WeltaLin.AdminModels.BanInfo)), Tooltip("Information on the bans that were applied.")]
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
            // Ids are taken in array order. An empty banIDs array sends an empty list, and
            // duplicate ids are passed through as they are.
            List<string> temp = new List<string>();
            for (int i = 0; i < banIDs.Length; i++)
            {
                temp.Add(banIDs[i].Value);
            }

            PlayFab.AdminModels.RevokeBansRequest request = new PlayFab.AdminModels.RevokeBansRequest
            {
                BanIds = temp
            };

            PlayFab.PlayFabAdminAPI.RevokeBans(request, result =>
            {
                // banData is replaced rather than appended to, with one wrapper per returned ban
                // in response order.
                WeltaLin.AdminModels.BanInfo[] bansInfo = new WeltaLin.AdminModels.BanInfo[result.BanData.Count];

                for (int i = 0; i < result.BanData.Count; i++)
                {
                    bansInfo[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.BanInfo>();
                    bansInfo[i].banInfo = result.BanData[i];
                }
                banData.Values = bansInfo;

                if (log)
                    Debug.Log("PVUELog - Revoking Bans was successful! (Admin)");
                Finish();
                return;

            }, errorCall =>
            {
                // Logged even when log is off.
                Debug.Log("PVUELog - There was an error Revoking Bans! (Admin) The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
                return;

            });
        }
    }
}
