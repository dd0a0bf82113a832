/*
 * Reads one push notification registration from a PlayMaker object variable and copies its
 * platform, as text, and its endpoint into string variables. An optional debug log follows.
 * Everything runs once in OnEnter, which then calls Finish.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System;

namespace HutongGames.PlayMaker.Actions {
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Push Notification Registration properties.")]
    public class PVUEActionsAdminGetPushNotificationRegistrationProperties : FsmStateAction {

        [ActionSection("Request Properties")]

        [Tooltip("Array of Ad Campaign Attributions.")]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.AdminModels.PushNotificationRegistration))]
        public FsmObject pushNotificationRegistration;

        [Tooltip("The index of the value in the array.")]
        public FsmInt index;

        [ActionSection("Response Properties")]

        [Tooltip("Push notification platforma. (Read Only)")]
        public FsmString platform;

        [Tooltip("Notification configured endpoint. (Read Only)")]
        public FsmString notificationEndPointARN;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter () {
            // The variable must hold a PushNotificationRegistration wrapper. Otherwise the as-cast
            // gives null, and reading pushNotificationRegistration on the next line throws
            // NullReferenceException.
            var temp = pushNotificationRegistration.Value as WeltaLin.AdminModels.PushNotificationRegistration;
            var tempPushNotificationRegistration = temp.pushNotificationRegistration;

            // The platform is stored as the text of its ToString, so later actions must compare
            // against that text.
            platform.Value = tempPushNotificationRegistration.Platform.ToString();
            notificationEndPointARN.Value = tempPushNotificationRegistration.NotificationEndpointARN;

            // The log is written only after both fields are set, so it appears only when both
            // copies succeeded.
            if (log) {
                Debug.Log ("PVUELog - Getting Push Notification Registration Properties was successful! (Admin)");
            }

            // Finish completes the action in the frame it started.
            Finish();
        }
    }
}
