using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Moves an item from a character's inventory into the owning user's inventory.")]
    public class PVUEActionsServerMoveItemToUserFromCharacter : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField, Tooltip("PlayFab unique identifier of the user whose item is being modified.")]
        public FsmString playfabID;

        /// <summary>
        /// The character that currently holds the item; the destination is the user inventory of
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
            MoveItemToUserFromCharacterRequest request = new MoveItemToUserFromCharacterRequest
            {
                PlayFabId = playfabID.Value,
                CharacterId = characterID.Value,
                ItemInstanceId = itemInstanceID.Value
            };
            PlayFabServerAPI.MoveItemToUserFromCharacter(request, (result) =>
            {
                if (log)
                {
                    Debug.Log("PVUELog - Moving Item To User From Character was successful!");
                }

                // Finishing here lets the state's finished transition run only after the server
                // has confirmed the move.
                Finish();

            }, (errorCall) =>
            {
                Debug.Log("PVUELog - There was an error Moving Item To User From Character! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
