using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Decrements the user's balance of the specified virtual currency by the stated amount.")]
    public class PVUEActionsServerSubtractUserVirtualCurrency : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField, Tooltip("PlayFab unique identifier of the user whose virtual currency balance is to be decreased.")]
        public FsmString playfabID;

        [RequiredField, Tooltip("Name of the virtual currency which is to be decremented.")]
        public FsmString virtualCurrency;

        /// <summary>
        /// Passed as is; sign and range are not checked before sending.
        /// </summary>
        [RequiredField, Tooltip("Amount to be subtracted from the user balance of the specified virtual currency.")]
        public FsmInt amount;

        [ActionSection("Response Properties"), Tooltip("User currency was subtracted from. (Read Only)")]
        public FsmString playfabIDResponse;

        [Tooltip("Name of the virtual currency which was modified. (Read Only)")]
        public FsmString virtualCurrencyModified;

        /// <summary>
        /// Taken from the response's BalanceChange, so it holds the change the server applied
        /// rather than a copy of amount.
        /// </summary>
        [Tooltip("Amount added or subtracted from the user's virtual currency. Maximum VC balance is Int32 (2,147,483,647). Any increase over this value will be discarded. (Read Only)")]
        public FsmInt balanceChange;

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
            SubtractUserVirtualCurrencyRequest request = new SubtractUserVirtualCurrencyRequest
            {
                PlayFabId = playfabID.Value,
                VirtualCurrency = virtualCurrency.Value,
                Amount = amount.Value
            };
            PlayFabServerAPI.SubtractUserVirtualCurrency(request, (result) =>
            {
                // All four outputs are written before Finish, so any transition taken on finishing
                // already sees them.
                playfabIDResponse.Value = result.PlayFabId;
                virtualCurrencyModified.Value = result.VirtualCurrency;
                balanceChange.Value = result.BalanceChange;
                balance.Value = result.Balance;

                if (log)
                {
                    Debug.Log("PVUELog - Subtracting User Virtual Currency was successful (Server)!");
                }

                Finish();

            }, (errorCall) =>
            {
                // Runs even with log off; the four response variables are left as they were.
                Debug.Log("PVUELog - There was an error Subtracting User Virtual Currency (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
