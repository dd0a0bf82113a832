/*
 * Picks one push notification registration from a PlayMaker array by index. It copies its
 * platform, as text, and its endpoint into string variables, then stores the chosen entry in an
 * object variable and optionally logs success. Everything happens once in OnEnter, which ends with
 * Finish.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System;

namespace HutongGames.PlayMaker.Actions {
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Push Notification Registration Info using the given index.")]
    public class PVUEActionsAdminGetPushNotificationRegistrationPropertiesFromIndex : FsmStateAction {

        [ActionSection("Request Properties")]

        [Tooltip("Array of Ad Campaign Attributions.")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.AdminModels.PushNotificationRegistration), "", 0, 0, 65536)]
        public FsmArray pushNotificationRegistrations;

        [Tooltip("The index of the value in the array.")]
        public FsmInt index;

        [ActionSection("Response Properties")]

        [Tooltip("Push notification platforma. (Read Only)")]
        public FsmString platform;

        [Tooltip("Notification configured endpoint. (Read Only)")]
        public FsmString notificationEndPointARN;

        [UIHint(UIHint.Variable)]
        [Tooltip("Store the current Push Notification Registration.")]
        [ObjectType(typeof(WeltaLin.AdminModels.PushNotificationRegistration))]
        public FsmObject storePushNotificationRegistration;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter () {
            // index must be between 0 and the array length minus one, or the lookup throws
            // IndexOutOfRangeException. With two registrations, only 0 and 1 are valid. A null
            // slot, or an entry of another type, makes temp null, and the next line then throws
            // NullReferenceException.
            var temp = (pushNotificationRegistrations.Values [index.Value]) as WeltaLin.AdminModels.PushNotificationRegistration;
            var tempPushNotificationRegistration = temp.pushNotificationRegistration;

            platform.Value = tempPushNotificationRegistration.Platform.ToString();
            // The endpoint string is copied unchanged.
            notificationEndPointARN.Value = tempPushNotificationRegistration.NotificationEndpointARN;
            
            // The chosen wrapper is stored after the field copies, so later actions can use this
            // registration without indexing again.
            storePushNotificationRegistration.Value = temp;

            // The log is written only when every step above succeeded.
            if (log) {
                Debug.Log ("PVUELog - Getting Push Notification Registration Properties was successful! (Admin)");
            }

            Finish();
        }
    }
}
