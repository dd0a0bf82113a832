/*
 * Grants catalog items to one character through the PlayFab server API, from a PlayMaker state.
 * OnEnter turns the itemIDs array variable into a list of strings, adds the player, character,
 * catalog version and annotation, and sends the request. On success each grant result is wrapped
 * in a WeltaLin GrantedItemInstance ScriptableObject, the wrappers are stored in itemGrantResults
 * and the action finishes. On failure the error code text goes into error and errorEvent fires.
 */
using System;
using HutongGames.PlayMaker;
using System.Collections.Generic;
using System.Linq;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Adds the specified items to the specified character's inventory.")]

    public class PVUEActionsServerGrantItemsToCharacter : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;

        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;

        [ArrayEditor(VariableType.String)]
        [Tooltip("Array of itemIds to grant to the user.")]
        public FsmArray itemIDs;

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
            //RESOURCE: https://api.playfab.com/documentation/Server/method/GrantItemsToCharacter
            //LINK REFERENCE: https://api.playfab.com/documentation/server/method/GrantItemsToCharacter

            List<string> myItemIds = new List<string>(itemIDs.Values.Cast<string>());

            // catalogVersion and annotation have no RequiredField, so their values pass through
            // whether set or not.
            PlayFab.ServerModels.GrantItemsToCharacterRequest theRequest = new PlayFab.ServerModels.GrantItemsToCharacterRequest
            {
                PlayFabId = playfabID.Value,
                CharacterId = characterID.Value,
                ItemIds = myItemIds,
                CatalogVersion = catalogVersion.Value,
                Annotation = annotation.Value
            };

            PlayFab.PlayFabServerAPI.GrantItemsToCharacter(theRequest, (PlayFab.ServerModels.GrantItemsToCharacterResult result) =>
            {
                // One new wrapper per grant result, in the order the server returned them. For
                // example, 3 results give a 3-element array.
                WeltaLin.ServerModels.GrantedItemInstance[] grantedItemInstance = new WeltaLin.ServerModels.GrantedItemInstance[result.ItemGrantResults.Count];
                for (int i = 0; i < result.ItemGrantResults.Count; i++)
                {
                    grantedItemInstance[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.ServerModels.GrantedItemInstance>();
                    grantedItemInstance[i].grantedItemInstance = result.ItemGrantResults[i];
                }
                itemGrantResults.Values = grantedItemInstance;

                if (log)
                    UnityEngine.Debug.Log("PVUELog - Granting Items To Character was successful!");

                // Finish is called only on success, so the error path leaves moving on to
                // errorEvent.
                Finish();

            }, (PlayFab.PlayFabError errorCall) =>
            {
                // Logged regardless of log; the error code text is then stored and errorEvent is
                // sent.
                UnityEngine.Debug.Log("PVUELog - There was an error Granting Items To Character! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }
            );
        }
    }
}
