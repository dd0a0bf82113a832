/*
 * PlayMaker action that removes one uploaded game server build, identified by buildID, through the
 * PlayFab Admin API. OnEnter sends the request and returns. The success callback optionally logs
 * and calls Finish. The failure callback records the error text and fires errorEvent, leaving the
 * state unfinished.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using WeltaLin.ClientModels;
using UnityEngine;
using UnityEngine.UI;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Removes the game server executable specified from the set of those a client is permitted to request in a call to StartGame.")]
    public class PVUEActionsAdminRemoveServerBuild : FsmStateAction
    {
        /// <summary>
        /// The build ID is the only request field and is passed through unchanged.
        /// </summary>
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique identifier of the previously uploaded build executable to be removed.")]
        public FsmString buildID;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// Both callbacks capture this action instance and act on it later, whenever the response
        /// arrives, through its own fields, Finish and Fsm.
        /// </summary>
        public override void OnEnter()
        {
            // Create new RemoveServerBuildRequest with input paramters
            PlayFab.AdminModels.RemoveServerBuildRequest request = new PlayFab.AdminModels.RemoveServerBuildRequest
            {
                BuildId = buildID.Value
            };

            // Remove Server Build
            PlayFab.PlayFabAdminAPI.RemoveServerBuild(request, result =>
            {
                // Debug Log
                if (log == true)
                {
                    Debug.Log("PVUELog - Removing Server Build Info was successful!");
                }

                // Finish
                Finish();

            }, (errorCall) =>
            {
                // Debug Log
                Debug.Log("PVUELog - There was an error Removing Server Build Info! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }, null, null);
        }
    }
}
