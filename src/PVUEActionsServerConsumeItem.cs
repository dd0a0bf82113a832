/*
 * Spends uses of one inventory item through the PlayFab server API, as a PlayMaker state action.
 * On entering the state it copies the request variables into a ConsumeItemRequest, sends it and
 * returns at once. The state stays active until one of the two callbacks runs. On success the
 * returned item instance ID and remaining uses go into the response variables and the action
 * finishes. On failure the error text is stored and errorEvent is fired instead.
 */
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Consume uses of a consumable item. When all uses are consumed, it will be removed from the player's inventory.")]

    public class PVUEActionsServerConsumeItem : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;

        [RequiredField]
        [Tooltip("Unique instance identifier of the item to be consumed.")]
        public FsmString itemInstanceID;

        [RequiredField]
        [Tooltip("Number of uses to consume from the item.")]
        public FsmInt consumeCount;

        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;

        [ActionSection("Response Properties")]

        [Tooltip("Unique instance identifier of the item with uses consumed.")]
        public FsmString itemID;

        [Tooltip("Number of uses remaining on the item.")]
        public FsmInt remainingUses;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// Each variable is read once, at state entry, so later changes do not affect a request
        /// already sent. characterID carries no RequiredField, so whatever value it holds, set or
        /// not, is passed as CharacterId.
        /// </summary>
        public override void OnEnter()
        {
            //RESOURCE: https://api.playfab.com/documentation/Client/method/ConsumeItem
            //LINK REFERENCE: https://api.playfab.com/documentation/client/method/ConsumeItem
            PlayFab.ServerModels.ConsumeItemRequest theRequest = new PlayFab.ServerModels.ConsumeItemRequest
            {
                PlayFabId = playfabID.Value,
                ItemInstanceId = itemInstanceID.Value,
                ConsumeCount = consumeCount.Value,
                CharacterId = characterID.Value
            };

            PlayFab.PlayFabServerAPI.ConsumeItem(theRequest, (PlayFab.ServerModels.ConsumeItemResult result) =>
            {
                // Runs only on a successful reply, and both values come from the server's answer
                // rather than from the request.
                itemID.Value = result.ItemInstanceId;
                remainingUses.Value = result.RemainingUses;
                if (log)
                    UnityEngine.Debug.Log("PVUELog - Consuming Item was successful (Server)!");

                // Finish is called only on this path. A failed call leaves the action unfinished
                // and depends on errorEvent to move the FSM on.
                Finish();

            }, (PlayFab.PlayFabError errorCall) =>
            {
                // This line is logged whether or not log is set, unlike the success message.
                UnityEngine.Debug.Log("PVUELog - There was an error Consuming Item (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }
            );
        }
    }
}
