/*
 * PlayMaker action that fetches every PlayStream action group from the PlayFab Admin API and
 * exposes them as an FsmArray. The request carries no parameters. When the response arrives, each
 * returned group is wrapped in a new GetActionGroupResult ScriptableObject, because the FsmArray
 * is typed to that wrapper rather than to the PlayFab model. The wrappers then replace the array's
 * contents before Finish is called. A failed call writes the error text to error and fires
 * errorEvent without finishing.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using WeltaLin.AdminModels;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Retrieve a list of all PlayStream actions groups.")]
    public class PVUEActionsAdminGetAllActionGroups : FsmStateAction
    {
        /// <summary>
        /// This is an output only: a successful OnEnter overwrites its whole contents, so any
        /// elements set beforehand are dropped, and an empty response list leaves it as a
        /// zero-length array.
        /// </summary>
        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Array of segments for this title. (Read Only)")]
        [ArrayEditor(typeof(GetActionGroupResult), "", 0, 0, 65536)]
        public FsmArray actionGroups;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // Create new GetAllActionGroupsRequest with input paramters
            PlayFab.AdminModels.GetAllActionGroupsRequest request = new PlayFab.AdminModels.GetAllActionGroupsRequest
            {

            };

            // Get All Action Groups
            PlayFab.PlayFabAdminAPI.GetAllActionGroups(request, result =>
            {
                // Create new GetActionGroupResult array
                GetActionGroupResult[] theActionGroups = new GetActionGroupResult[result.ActionGroups.Count];

                // Iterate through result
                for (int i = 0; i < result.ActionGroups.Count; i++)
                {

                    // Create GetActionGroupResult ScritableObject
                    theActionGroups[i] = ScriptableObject.CreateInstance<GetActionGroupResult>();

                    // Assign value
                    theActionGroups[i].getActionGroupResult = result.ActionGroups[i];
                }

                // Assign value
                actionGroups.Values = theActionGroups;

                // Debug Log
                if (log == true)
                {
                    Debug.Log("PVUELog - Getting All Action Groups was successful (Admin)!");
                }

                // Finish
                Finish();

            }, (errorCall) =>
            {
                // Debug Log
                Debug.Log("PVUELog - There was an error Getting All Action Groups (Admin)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // The state is left unfinished here, and only the errorEvent transition moves the
                // FSM on.
                Fsm.Event(errorEvent);
            }, null, null);
        }
    }
}
