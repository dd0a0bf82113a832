using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Moves an item from a character's inventory into another of the users's character's inventory.")]
    public class PVUEActionsServerMoveItemToCharacterFromCharacter : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField, Tooltip("PlayFab unique identifier of the user whose item is being modified.")]
        public FsmString playfabID;

        /// <summary>
        /// The character the item leaves; receivingCharacterID below is where it goes, and both
        /// belong to the player in playfabID.
        /// </summary>
        [RequiredField, Tooltip("Unique identifier of the character that currently has the item.")]
        public FsmString givingCharacterID;

        [RequiredField, Tooltip("Unique identifier of the character that will be receiving the item.")]
        public FsmString receivingCharacterID;

        [RequiredField, Tooltip("Unique instance identifier of the item to be modified.")]
        public FsmString itemInstanceID;

        [ActionSection("Miscellaneous Properties"), Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            MoveItemToCharacterFromCharacterRequest request = new MoveItemToCharacterFromCharacterRequest
            {
                PlayFabId = playfabID.Value,
                GivingCharacterId = givingCharacterID.Value,
                ReceivingCharacterId = receivingCharacterID.Value,
                ItemInstanceId = itemInstanceID.Value
            };
            PlayFabServerAPI.MoveItemToCharacterFromCharacter(request, (result) =>
            {
                if (log)
                {
                    Debug.Log("PVUELog - Moving Item To Character From Character was successful!");
                }

                // Finish marks the action done so the state's finished transition can fire;
                // nothing from the result is kept.
                Finish();

            }, (errorCall) =>
            {
                Debug.Log("PVUELog - There was an error Moving Item To Character From Character! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
