/*
 * Updates a list of existing bans through the PlayFab admin API and writes the returned ban
 * records to banData as new BanInfo wrappers. Each UpdateBanRequest wrapper in bans is unwrapped
 * to its inner PlayFab request, and the whole list is sent in one call. The call is asynchronous:
 * success fills banData and calls Finish, while failure stores the error text and fires errorEvent
 * without finishing.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Updates information of a list of existing bans specified with Ban Ids.")]
    public class PVUEActionsAdminUpdateBans : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [UIHint(UIHint.Variable), ArrayEditor(typeof(WeltaLin.AdminModels.UpdateBanRequest)), Tooltip("List of bans to be updated. Maximum 100.")]
        public FsmArray bans;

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
            // Each element is cast to the wrapper type; an element of another type throws before
            // anything is sent.
            WeltaLin.AdminModels.UpdateBanRequest[] oRequest = bans.Values.Cast<WeltaLin.AdminModels.UpdateBanRequest>().ToArray();
            // The inner requests are taken as they are, in bans order, so the request list matches
            // the input order; an empty bans array sends an empty list.
            PlayFab.AdminModels.UpdateBanRequest[] oRequestData = new PlayFab.AdminModels.UpdateBanRequest[oRequest.Length];

            for (int i = 0; i < oRequest.Length; i++)
            {
                oRequestData[i] = oRequest[i].updateBanRequest;
            }

            PlayFab.AdminModels.UpdateBansRequest request = new PlayFab.AdminModels.UpdateBansRequest
            {
                Bans = new List<PlayFab.AdminModels.UpdateBanRequest>(oRequestData)
            };

            PlayFab.PlayFabAdminAPI.UpdateBans(request, result =>
            {

                // The result replaces banData completely; for example, two updated bans in the
                // response give a two-element array.
                WeltaLin.AdminModels.BanInfo[] bansInfo = new WeltaLin.AdminModels.BanInfo[result.BanData.Count];

                for (int i = 0; i < result.BanData.Count; i++)
                {
                    bansInfo[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.BanInfo>();
                    bansInfo[i].banInfo = result.BanData[i];
                }
                banData.Values = bansInfo;

                if (log)
                    Debug.Log("PVUELog - Updating Bans was successful! (Admin)");
                Finish();
                return;

            }, errorCall =>
            {
                // This log line ignores the log flag.
                Debug.Log("PVUELog - There was an error Updating Bans (Admin)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
                return;

            });
        }
    }
}
