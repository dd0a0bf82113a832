/*
 * Sends an App Store receipt to PlayFab's client RestoreIOSPurchases call as a PlayMaker state
 * action. OnEnter only builds the request and starts the call, and one of two callbacks runs
 * later. Success calls Finish, while failure writes the error text and fires errorEvent rather
 * than calling Finish.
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
    public class PVUEActionsClientRestoreIOSPurchases : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Base64 encoded receipt data, passed back by the App Store as a result of a successful purchase.")]
        public FsmString receiptData;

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
            // receiptData is read once here, so changes made after the state is entered do not
            // reach this request.
            var request = new RestoreIOSPurchasesRequest {
                ReceiptData = receiptData.Value
            };
            
            PlayFabClientAPI.RestoreIOSPurchases(request, result =>
            {
                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Restoring iOS Purchases was successful (Client)!");
                }
                Finish();
            }, errorCallback =>
            {
                // The error is logged whether or not log is set; only the success message depends
                // on it.
                UnityEngine.Debug.Log("PVUELog - There was an error Restoring iOS Purchases (Client)! The error is: '" + errorCallback.Error +"'!");
                // Written before errorEvent fires so the text is already in place for whatever the
                // event leads to.
                error.Value = errorCallback.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
