/*
 * Asks the PlayFab admin API to revoke every active ban of one player and, on success, copies the
 * returned ban records into the banData array as new BanInfo scriptable object wrappers. The call
 * is asynchronous: the success callback fills banData and then calls Finish, while the failure
 * callback stores the error text and fires errorEvent without finishing.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Revoke all active bans for a user.")]
    public class PVUEActionsAdminRevokeAllBansForUser : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;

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
            PlayFab.AdminModels.RevokeAllBansForUserRequest request = new PlayFab.AdminModels.RevokeAllBansForUserRequest
            {
                PlayFabId = playfabID.Value
            };

            PlayFab.PlayFabAdminAPI.RevokeAllBansForUser(request, result =>
            {
                // The wrapper array is sized from the response, so banData is replaced entirely
                // with one wrapper per returned ban, in the same order; zero returned bans give an
                // empty array.
                WeltaLin.AdminModels.BanInfo[] bansInfo = new WeltaLin.AdminModels.BanInfo[result.BanData.Count];

                for (int i = 0; i < result.BanData.Count; i++)
                {
                    bansInfo[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.BanInfo>();
                    bansInfo[i].banInfo = result.BanData[i];
                }
                banData.Values = bansInfo;

                if (log)
                    Debug.Log("PVUELog - Revoking All Bans For User was successful! (Admin)");
                Finish();
                return;

            }, errorCall =>
            {
                // Logged regardless of the log flag.
                Debug.Log("PVUELog - There was an error Revoking All Bans For User! (Admin) The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
                return;

            });
        }
    }
}
