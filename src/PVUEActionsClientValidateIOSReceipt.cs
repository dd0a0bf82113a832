/*
 * Passes an App Store receipt, with the currency and price of the purchase, to PlayFab's client
 * ValidateIOSReceipt call when the state is entered. The call runs asynchronously: the success
 * callback optionally logs and calls Finish, and the error callback records the error text in
 * error and fires errorEvent instead of finishing.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;
namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// P-VUE - PlayFab Visual Unity Extensions
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Restores all in-app purchases based on the given refresh receipt.")]
    public class PVUEActionsClientValidateIOSReceipt : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Base64 encoded receipt data, passed back by the App Store as a result of a successful purchase.")]
        public FsmString receiptData;

        [Tooltip("Currency used for the purchase.")]
        public FsmString currencyCode;

        [Tooltip("Amount of the stated currency paid for the object.")]
        public FsmInt purchasePrice;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log = false;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// Called when the action is first initialized.
        /// </summary>
        public override void OnEnter()
        {
            // All three inputs are read once at entry; currencyCode and purchasePrice carry no
            // RequiredField mark, so whatever they hold, such as 0 for an unset price, is sent
            // unchanged.
            var request = new ValidateIOSReceiptRequest
            {
                ReceiptData   = receiptData.Value,
                CurrencyCode  = currencyCode.Value,
                PurchasePrice = purchasePrice.Value
            };
            
            PlayFabClientAPI.ValidateIOSReceipt(request, result =>
            {
                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Validating iOS Receipt was successful (Client)!");
                }
                Finish();
            }, errorCallback =>
            {
                // Logged regardless of log; error.Value is then set before errorEvent fires so the
                // state the event leads to can read it.
                UnityEngine.Debug.Log("PVUELog - There was an error Validating iOS Receipt (Client)! The error is: '" + errorCallback.Error +"'!");
                error.Value = errorCallback.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
