/*
 * Registers push-notification credentials for one platform through the admin API. OnEnter copies
 * five inspector values into a single request, sends it, and waits. The success callback finishes
 * the action, while the failure callback stores the error name in error and fires errorEvent.
 * Which fields are marked required decides what the inspector insists on; this code makes no check
 * of its own.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Sets the Amazon Resource Name (ARN) for iOS and Android push notifications. Documentation on the exact restrictions can be found at: docs.aws.amazon.com/sns/latest/api/API_CreatePlatformApplication.html. Currently, Amazon device Messaging is not supported.")]
    public class PVUEActionsAdminSetupPushNotification : FsmStateAction
    {
        #region Request Properties
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Name of the application sending the message (application names must be made up of only uppercase and lowercase ASCII letters, numbers, underscores, hyphens, and periods, and must be between 1 and 256 characters long).")]
        public FsmString name;
        [RequiredField]
        [Tooltip("Supported notification platforms are Apple Push Notification Service (APNS and APNS_SANDBOX) for iOS and Google Cloud Messaging (GCM) for Android.")]
        public FsmString platform;
        /// <summary>
        /// This is the only request input without RequiredField, so the inspector lets it stay
        /// empty.
        /// </summary>
        [Tooltip("For APNS, this is the PlatformPrincipal (SSL Certificate).")]
        public FsmString key;
        [RequiredField]
        [Tooltip("Credential is the Private Key for APNS/APNS_SANDBOX, and the API Key for GCM.")]
        public FsmString credential;
        /// <summary>
        /// It is an FsmBool rather than a plain bool, so the flag can come from an FSM variable.
        /// Its Value is read once, when OnEnter builds the request.
        /// </summary>
        [RequiredField]
        [Tooltip("Replace any existing ARN with the newly generated one. If this is set to false, an error will be returned if notifications have already setup for this platform.")]
        public FsmBool overwriteOldARN;
        #endregion

        #region Miscellaneous Properties                           
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        #endregion

        public override void OnEnter()
        {
            // The request is built in one step from the current Values, so changing the FSM
            // variables afterwards does not alter a request already sent.
            PlayFab.AdminModels.SetupPushNotificationRequest request = new PlayFab.AdminModels.SetupPushNotificationRequest
            {
                Name = name.Value,
                Platform = platform.Value,
                Key = key.Value,
                Credential = credential.Value,
                OverwriteOldARN = overwriteOldARN.Value
            };

            // The call runs asynchronously; the state remains active until one of the two
            // callbacks below runs.
            PlayFab.PlayFabAdminAPI.SetupPushNotification(request,
              (PlayFab.AdminModels.SetupPushNotificationResult result) =>
              {
                  //Debug.
                  if (log)
                      Debug.Log("PVUELog - Setting Push Notification was successful!");

                  //all done
                  Finish();
              },
              (errorCall) =>
              {
                  Debug.Log("PVUELog - There was an error Setting Push Notification! The error is: '" + errorCall.Error + "'!");
                  // The error is recorded before the event fires so the state it leads to can read
                  // the error code's name.
                  error.Value = errorCall.Error.ToString();
                  Fsm.Event(errorEvent);
              });
        }
    }
}
