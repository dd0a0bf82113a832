/*
 * Deletes a batch of PlayFab users for one title as a PlayMaker state action. On entering the
 * state, OnEnter copies the inspector's string array of player IDs into a list, builds a
 * DeleteUsersRequest with the title ID, and starts the asynchronous server call. The success
 * callback optionally logs and calls Finish so the state machine moves on. The failure callback
 * logs, stores the error text in error and sends errorEvent without calling Finish.
 */
using HutongGames.PlayMaker;
using System.Linq;

namespace HutongGames.PlayMaker.Actions
{
    using PlayFab.ServerModels;
    using PlayFab;
    using UnityEngine;
    using System.Collections.Generic;

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Deletes the users for the provided game. Deletes custom data, all account linkages, and statistics.")]
    public class PVUEActionsServerDeleteUsers : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [ArrayEditor(VariableType.String)]
        [Tooltip("An array of unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmArray playfabIDs;
        [RequiredField]
        [Tooltip("Unique identifier for the title, found in the Settings > Game Properties section of the PlayFab developer site when a title has been selected.")]
        public FsmString titleID;
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // Each element is cast to string, so it must hold strings; any other element type
            // throws before a request is sent.
            List<string> playfabIDList = new List<string>(playfabIDs.Values.Cast<string>());
            // The request takes the list built above, so an empty playfabIDs array still produces
            // a request, carrying zero IDs.
            var Request = new DeleteUsersRequest
            {
                PlayFabIds = playfabIDList,
                TitleId = titleID.Value
            };
            PlayFabServerAPI.DeleteUsers(Request, (result) =>
            {
                if (log)
                {
                    Debug.Log("PVUELog - Deleting Users was successful (Server)!");
                }
                //Switch to next FSM action after main part of the code is excecuted.
                Finish();
            }, (errorCall) =>
            {
                // This message is written whether or not log is set, unlike the success message.
                Debug.Log("PVUELog - There was an error Deleting Users (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent); //Call a custom event due to an error
            });
        }
    }
}
