/*
 * Grants catalog items to one player through the PlayFab server API, from a PlayMaker state.
 * OnEnter copies the value of each FsmString in itemIDs into a string list, builds the request
 * with the player ID, catalog version and annotation, and sends it. The state waits for a
 * callback. On success each grant result is wrapped in a WeltaLin GrantedItemInstance and stored
 * in itemGrantResults before the action finishes. On failure error is set and errorEvent fires.
 */
using System;
using HutongGames.PlayMaker;
using System.Collections.Generic;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Adds the specified items to the specified user's inventory.")]

    public class PVUEActionsServerGrantItemsToUser : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;

        [RequiredField]
        [Tooltip("Array of itemIds to grant to the user.")]
        public FsmString[] itemIDs;

        [Tooltip("Catalog version from which items are to be granted.")]
        public FsmString catalogVersion;

        [Tooltip("String detailing any additional information concerning this operation.")]
        public FsmString annotation;

        [ActionSection("Response Properties")]

        [Tooltip("Array of items granted to users.")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ServerModels.GrantedItemInstance))]
        public FsmArray itemGrantResults;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            //RESOURCE: https://api.playfab.com/documentation/Server/method/GrantItemsToUser
            //LINK REFERENCE: https://api.playfab.com/documentation/server/method/GrantItemsToUser

            List<string> myItemIds = new List<string>(); //Using string instead of FsmString
            // Reads the inspector-edited FsmString array in order. For example, two entries
            // "sword" and "shield" give a two-item list; an empty array sends an empty list.
            for (int i = 0; i < itemIDs.Length; i++)
            {
                myItemIds.Add(itemIDs[i].Value); //Using string instead of FsmString
            }

            // Only the player ID and the item list are required; catalogVersion and annotation
            // pass through whatever they hold.
            PlayFab.ServerModels.GrantItemsToUserRequest theRequest = new PlayFab.ServerModels.GrantItemsToUserRequest
            {
                PlayFabId = playfabID.Value,
                ItemIds = myItemIds,
                CatalogVersion = catalogVersion.Value,
                Annotation = annotation.Value
            };

            PlayFab.PlayFabServerAPI.GrantItemsToUser(theRequest, (PlayFab.ServerModels.GrantItemsToUserResult result) =>
            {
                // Each grant result gets a new ScriptableObject wrapper at the same index. The
                // array length equals the number of results the server returned.
                WeltaLin.ServerModels.GrantedItemInstance[] grantedItemInstance = new WeltaLin.ServerModels.GrantedItemInstance[result.ItemGrantResults.Count];
                for (int i = 0; i < result.ItemGrantResults.Count; i++)
                {
                    grantedItemInstance[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.ServerModels.GrantedItemInstance>();
                    grantedItemInstance[i].grantedItemInstance = result.ItemGrantResults[i];
                }
                itemGrantResults.Values = grantedItemInstance;

                if (log)
                    UnityEngine.Debug.Log("PVUELog - Granting Items To User was successful (Server)!");

                // Finish runs only on this path, after itemGrantResults has been assigned.
                Finish();

            }, (PlayFab.PlayFabError errorCall) =>
            {
                // Errors are logged even when log is off, then stored in error before errorEvent
                // fires.
                UnityEngine.Debug.Log("PVUELog - There was an error Granting Items To User (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }
            );
        }
    }
}
