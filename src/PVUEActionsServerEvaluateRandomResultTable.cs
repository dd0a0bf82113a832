/*
 * Asks the PlayFab server API which catalog item a named Random Result Table yields, from inside a
 * PlayMaker state. OnEnter builds the request from tableID and the optional catalogVersion, sends
 * it asynchronously, and leaves the state running until a callback fires. On success the single
 * item ID is written to resultItemID and the action finishes. On failure the string form of the
 * error code goes into error and errorEvent is sent.
 */
using System;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Returns the result of an evaluation of a Random Result Table - the ItemId from the game Catalog which would have been added to the player inventory, if the Random Result Table were added via a Bundle or a call to UnlockContainer.")]

    public class PVUEActionsServerEvaluateRandomResultTable : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("The unique identifier of the Random Result Table to use.")]
        public FsmString tableID;

        [Tooltip("Specifies the catalog version that should be used to evaluate the Random Result Table. If unspecified, uses default/primary catalog.")]
        public FsmString catalogVersion;

        [ActionSection("Response Properties")]

        [Tooltip("Unique identifier for the item returned from the Random Result Table evaluation, for the given catalog.")]
        public FsmString resultItemID;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// catalogVersion has no RequiredField, so it may be left unset; its value passes straight
        /// into the request either way.
        /// </summary>
        public override void OnEnter()
        {
            //RESOURCE: https://api.playfab.com/documentation/Client/method/EvaluateRandomResultTable
            //LINK REFERENCE: https://api.playfab.com/documentation/client/method/EvaluateRandomResultTable
            PlayFab.ServerModels.EvaluateRandomResultTableRequest theRequest = new PlayFab.ServerModels.EvaluateRandomResultTableRequest
            {
                TableId = tableID.Value,
                CatalogVersion = catalogVersion.Value
            };

            PlayFab.PlayFabServerAPI.EvaluateRandomResultTable(theRequest, (PlayFab.ServerModels.EvaluateRandomResultTableResult result) =>
            {
                // Only one item ID comes back per call. The table's full list of entries and
                // weights is not part of this result.
                resultItemID.Value = result.ResultItemId;
                if (log)
                    UnityEngine.Debug.Log("PVUELog - Evaluating Random Result Table was successful!");

                // Finish is reached only after a successful evaluation, so the error path never
                // finishes the action itself.
                Finish();

            }, (PlayFab.PlayFabError errorCall) =>
            {
                // Errors are always logged, whatever the log flag says, and the same error code
                // text is then stored in error.
                UnityEngine.Debug.Log("PVUELog - There was an error Evaluating Random Result Table! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }
            );
        }
    }
}
