using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Decrements the character's balance of the specified virtual currency by the stated amount.")]
    public class PVUEActionsServerSubtractCharacterVirtualCurrency : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField, Tooltip("PlayFab unique identifier of the user whose virtual currency balance is to be decreased.")]
        public FsmString playfabID;

        [RequiredField, Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;

        [RequiredField, Tooltip("Name of the virtual currency which is to be decremented.")]
        public FsmString virtualCurrency;

        /// <summary>
        /// Sent unchanged as Amount; no sign or range check is made here, so what a zero or
        /// negative amount does is up to the server.
        /// </summary>
        [RequiredField, Tooltip("Amount to be subtracted from the user balance of the specified virtual currency.")]
        public FsmInt amount;

        [ActionSection("Response Properties"), Tooltip("Name of the virtual currency which was modified. (Read Only)")]
        public FsmString virtualCurrencyResponse;

        [Tooltip("Balance of the virtual currency after modification. (Read Only)")]
        public FsmInt balance;

        [ActionSection("Miscellaneous Properties"), Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            SubtractCharacterVirtualCurrencyRequest request = new SubtractCharacterVirtualCurrencyRequest
            {
                PlayFabId = playfabID.Value,
                CharacterId = characterID.Value,
                VirtualCurrency = virtualCurrency.Value,
                Amount = amount.Value
            };
            PlayFabServerAPI.SubtractCharacterVirtualCurrency(request, (result) =>
            {
                virtualCurrencyResponse.Value = result.VirtualCurrency;
                // The balance is the server's figure after the change, not computed from amount
                // here, so read it rather than subtracting locally.
                balance.Value = result.Balance;

                if (log)
                {
                    Debug.Log("PVUELog - Subtracting Character Virtual Currency was successful (Server)!");
                }

                Finish();

            }, (errorCall) =>
            {
                // Logged whatever log says; balance keeps its old value on this path.
                Debug.Log("PVUELog - There was an error Subtracting Character Virtual Currency (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
