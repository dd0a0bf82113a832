/*
 * Sends an admin request to PlayFab that removes the statistics of one character of one player,
 * identified by the two id fields, and routes the asynchronous outcome back into the state
 * machine. OnEnter returns right after the call. The success callback ends the action with Finish,
 * while the failure callback stores the error and fires errorEvent instead of finishing.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Completely removes all statistics for the specified character, for the current game.")]
    public class PVUEActionsAdminResetCharacterStatistics : FsmStateAction
    {
        // Request Properties
        [ActionSection("Request Properties")]
        [RequiredField, Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;
        [RequiredField, Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;

        // Miscellaneous Properties
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;


        public override void OnEnter()
        {
            PlayFab.AdminModels.ResetCharacterStatisticsRequest request = new PlayFab.AdminModels.ResetCharacterStatisticsRequest
            {
                PlayFabId = playfabID.Value,
                CharacterId = characterID.Value
            };

            // The callbacks run later, when the response arrives, so the state stays active until
            // one of them runs.
            PlayFab.PlayFabAdminAPI.ResetCharacterStatistics(request, result =>
            {
                if (log)
                    Debug.Log("PVUELog - Resetting Character Statistics was successful!");
                Finish();
                return;

            }, errorCall =>
            {
                // The failure message is logged whether or not log is set; only the success
                // message depends on it.
                Debug.Log("PVUELog - There was an error Resetting Character Statistics! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
                return;

            });
        }
    }
}
