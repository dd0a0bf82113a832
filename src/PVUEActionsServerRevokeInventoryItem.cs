using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Revokes access to an item in a user's inventory.")]
    public class PVUEActionsServerRevokeInventoryItem : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField, Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed..")]
        public FsmString playfabID;

        [RequiredField, Tooltip("Unique PlayFab assigned instance identifier of the item.")]
        public FsmString itemInstanceID;

        /// <summary>
        /// Not a required field, yet its value is always sent as CharacterId as is; how an empty or
        /// unset value is treated is left to the server.
        /// </summary>
        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;

        [ActionSection("Miscellaneous Properties"), Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            RevokeInventoryItemRequest request = new RevokeInventoryItemRequest
            {
                PlayFabId = playfabID.Value,
                CharacterId = characterID.Value,
                ItemInstanceId = itemInstanceID.Value
            };
            PlayFabServerAPI.RevokeInventoryItem(request, (result) =>
            {
                if (log)
                {
                    Debug.Log("PVUELog - Revoking Inventory Item was successful (Server)!");
                }

                // No result data is read, so finishing is the only signal of success.
                Finish();

            }, (errorCall) =>
            {
                Debug.Log("PVUELog - There was an error Revoking Inventory Item (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
