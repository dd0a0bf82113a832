/*
 * Asks the PlayFab admin API to send an account recovery email to the given address and reports
 * the asynchronous outcome to the state machine. Success calls Finish, logging first if log is
 * set. Failure always logs, copies the error text into error and fires errorEvent without calling
 * Finish, so the next state comes from that event.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Forces an email to be sent to the registered email address for the user's account, with a link allowing the user to change the password.")]
    public class PVUEActionsAdminSendAccountRecoveryEmail : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField, Tooltip("User email address attached to their account.")]
        public FsmString email;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;


        public override void OnEnter()
        {
            // The address is sent as given, with no format check here.
            PlayFab.AdminModels.SendAccountRecoveryEmailRequest request = new PlayFab.AdminModels.SendAccountRecoveryEmailRequest
            {
                Email = email.Value
            };

            // No data from the result is used; reaching this callback is itself the success
            // signal.
            PlayFab.PlayFabAdminAPI.SendAccountRecoveryEmail(request, result =>
            {
                if (log)
                    Debug.Log("PVUELog - Sending Account Recovery Email was successful (Admin)!");
                Finish();
                return;

            }, errorCall =>
            {
                Debug.Log("PVUELog - There was an error Sending Account Recovery Email (Admin)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
                return;

            });
        }
    }
}
