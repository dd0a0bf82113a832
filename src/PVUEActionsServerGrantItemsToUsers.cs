/*
 * Grants items to several players in one PlayFab server call, from a PlayMaker state. OnEnter
 * unwraps each WeltaLin ItemGrant held in the itemGrants array variable into the PlayFab ItemGrant
 * it carries, and sends them together with the optional catalog version. On success each grant
 * result is wrapped in a WeltaLin GrantedItemInstance and stored in itemGrantResults, and the
 * action finishes. On failure the error code text goes into error and errorEvent fires.
 */
using System;
using HutongGames.PlayMaker;
using System.Collections.Generic;
using System.Linq;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Adds the specified items to the specified user inventories.")]

    public class PVUEActionsServerGrantItemsToUsers : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Array of items to grant and the users to whom the items are to be granted.")]
        [ArrayEditor(typeof(WeltaLin.ServerModels.ItemGrant))]
        public FsmArray itemGrants;

        [Tooltip("Catalog version from which items are to be granted.")]
        public FsmString catalogVersion;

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
            //RESOURCE: https://api.playfab.com/documentation/server/method/GrantItemsToUsers
            //LINK REFERENCE: https://api.playfab.com/documentation/server/method/GrantItemsToUsers

            WeltaLin.ServerModels.ItemGrant[] convertValues = itemGrants.Values.Cast<WeltaLin.ServerModels.ItemGrant>().ToArray();

            // Unwrapping happens index by index, so the request keeps the array's order. For
            // example, three wrappers become a three-entry ItemGrants list.
            PlayFab.ServerModels.ItemGrant[] item_Grants = new PlayFab.ServerModels.ItemGrant[convertValues.Length];

            for (int i = 0; i < item_Grants.Length; i++)
            {
                item_Grants[i] = convertValues[i].itemGrant;
            }

            // The list is built from the unwrapped array, so the request carries the PlayFab
            // ItemGrant objects themselves rather than their wrappers.
            PlayFab.ServerModels.GrantItemsToUsersRequest theRequest = new PlayFab.ServerModels.GrantItemsToUsersRequest
            {
                ItemGrants = new List<PlayFab.ServerModels.ItemGrant>(item_Grants),
                CatalogVersion = catalogVersion.Value
            };

            PlayFab.PlayFabServerAPI.GrantItemsToUsers(theRequest, (PlayFab.ServerModels.GrantItemsToUsersResult result) =>
            {
                // One new wrapper per grant result, in server order, sized to the result count.
                WeltaLin.ServerModels.GrantedItemInstance[] grantedItemInstance = new WeltaLin.ServerModels.GrantedItemInstance[result.ItemGrantResults.Count];
                for (int i = 0; i < result.ItemGrantResults.Count; i++)
                {
                    grantedItemInstance[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.ServerModels.GrantedItemInstance>();
                    grantedItemInstance[i].grantedItemInstance = result.ItemGrantResults[i];
                }
                itemGrantResults.Values = grantedItemInstance;

                if (log)
                    UnityEngine.Debug.Log("PVUELog - Granting Items To Users was successful (Server)!");

                // Finish is called only on success; the error callback leaves it to errorEvent to
                // move the FSM on.
                Finish();

            }, (PlayFab.PlayFabError errorCall) =>
            {
                // This line is logged whether or not log is set; the error code text is then
                // stored and errorEvent is sent.
                UnityEngine.Debug.Log("PVUELog - There was an error Granting Items To Users (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }
            );
        }
    }
}
