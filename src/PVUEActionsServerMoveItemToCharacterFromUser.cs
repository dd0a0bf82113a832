using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Moves an item from a character's inventory into another of the users's character's inventory.")]
    public class PVUEActionsServerMoveItemToCharacterFromUser : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField, Tooltip("PlayFab unique identifier of the user whose item is being modified.")]
        public FsmString playfabID;

        /// <summary>
        /// Identifies the receiving character; the item comes from the user-level inventory of
        /// playfabID.
        /// </summary>
        [RequiredField, Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;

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
            MoveItemToCharacterFromUserRequest request = new MoveItemToCharacterFromUserRequest
            {
                PlayFabId = playfabID.Value,
                CharacterId = characterID.Value,
                ItemInstanceId = itemInstanceID.Value
            };
            PlayFabServerAPI.MoveItemToCharacterFromUser(request, (result) =>
            {
                if (log)
                {
                    Debug.Log("PVUELog - Moving Item To Character From User was successful!");
                }

                Finish();

            }, (errorCall) =>
            {
                // Logged even when log is off, before error is written and errorEvent is sent.
                Debug.Log("PVUELog - There was an error Moving Item To Character From User! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
