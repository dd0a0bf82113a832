/*
 * Wraps the PlayFab server call that changes how many uses remain on one inventory item as a
 * PlayMaker state action. Entering the state builds the request from three FSM variables and sends
 * it, and the outcome arrives later in a callback rather than inside OnEnter. On success the item
 * id and the new count are written back and the action finishes. On failure the error is stored
 * and errorEvent is sent.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Modifies the number of remaining uses of a player's inventory item.")]
    public class PVUEActionsServerModifyItemUses : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField, Tooltip("PlayFab unique identifier of the user whose item is being modified.")]
        public FsmString playfabID;

        [RequiredField, Tooltip("Unique instance identifier of the item to be modified.")]
        public FsmString itemInstanceID;

        /// <summary>
        /// Passed through unchanged, so -1 takes one use away and 3 adds three; no range is checked
        /// here.
        /// </summary>
        [RequiredField, Tooltip("Number of uses to add to the item. Can be negative to remove uses.")]
        public FsmInt usesToAdd;

        [ActionSection("Response Properties"), Tooltip("Unique instance identifier of the item with uses consumed.")]
        public FsmString itemID;

        [Tooltip("Number of uses remaining on the item.")]
        public FsmInt remainingUses;

        [ActionSection("Miscellaneous Properties"), Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            ModifyItemUsesRequest request = new ModifyItemUsesRequest
            {
                PlayFabId = playfabID.Value,
                ItemInstanceId = itemInstanceID.Value,
                UsesToAdd = usesToAdd.Value
            };
            PlayFabServerAPI.ModifyItemUses(request, (result) =>
            {
                itemID.Value = result.ItemInstanceId;
                // Reflects the count the server reports after the change, not a value computed
                // locally from usesToAdd.
                remainingUses.Value = result.RemainingUses;

                if (log)
                {
                    Debug.Log("PVUELog - Modifying Item Uses was successful!");
                }

                Finish();

            }, (errorCall) =>
            {
                // This log is written whether or not log is set; Finish is not called on this
                // path, so the action stays unfinished and errorEvent is the only signal given.
                Debug.Log("PVUELog - There was an error Modifying Item Uses! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
