/*
 * Picks one player statistic version from a PlayMaker array by index. It copies the statistic
 * name, the version number, four activation and deactivation times, the archive status and the
 * download URL into separate variables. The chosen entry is also stored in an object variable.
 * Everything runs once in OnEnter, which ends with Finish.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System;

namespace HutongGames.PlayMaker.Actions {

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Player Statistic Version properties using the given index.")]
    public class PVUEActionsAdminGetPlayerStatisticVersionPropertiesFromIndex : FsmStateAction {

        [ActionSection("Request Properties")]

        [Tooltip("Array of Player Statistic Versions.")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.AdminModels.PlayerStatisticVersion), "", 0, 0, 65536)]
        public FsmArray playerStatistics;

        [Tooltip("The index of the value in the array.")]
        public FsmInt index;

        [ActionSection("Response Properties")]

        [Tooltip("Name of the statistic when the version became active. (Read Only)")]
        public FsmString statisticName;

        [Tooltip("Version of the statistic. (Read Only)")]
        public FsmInt version;

        [Tooltip("Time at which the statistic version was scheduled to become active, based on the configured ResetInterval. (Read Only)")]
        public FsmString scheduledActivationTime;

        [Tooltip("Time when the statistic version became active. (Read Only)")]
        public FsmString activationTime;

        [Tooltip("Time at which the statistic version was scheduled to become inactive, based on the configured ResetInterval. (Read Only)")]
        public FsmString scheduledDeactivationTime;

        [Tooltip("Time when the statistic version became inactive due to statistic version incrementing. (Read Only)")]
        public FsmString deactivationTime;

        [Tooltip("Status of the process of saving player statistic values of the previous version to a downloadable archive. (Read Only)")]
        public FsmString archiveStatus;

        [Tooltip("URL for the downloadable archive of player statistic values, if available. (Read Only)")]
        public FsmString archiveDownloadURL;

        [UIHint(UIHint.Variable)]
        [Tooltip("Store the current Player Statistic Version Info.")]
        [ObjectType(typeof(WeltaLin.AdminModels.PlayerStatisticVersion))]
        public FsmObject storeStatistics;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter () {
            // index must be between 0 and the array length minus one, or the lookup throws
            // IndexOutOfRangeException. With four versions, indices 0 to 3 are valid. A null slot,
            // or an entry of another type, leaves temp null, and the next line then throws
            // NullReferenceException.
            var temp = (playerStatistics.Values [index.Value]) as WeltaLin.AdminModels.PlayerStatisticVersion;
            var tempPlayerStatisticVersion = temp.playerStatisticVersion;

            statisticName.Value = tempPlayerStatisticVersion.StatisticName;
            // Convert.ToInt32 fits the version into an FsmInt. A value outside the int range
            // throws OverflowException, leaving the later fields and storeStatistics untouched.
            version.Value = Convert.ToInt32(tempPlayerStatisticVersion.Version);
            // Each time is stored as the text its ToString returns, not as a time value, so later
            // actions receive strings in that type's default format.
            scheduledActivationTime.Value = tempPlayerStatisticVersion.ScheduledActivationTime.ToString();
            activationTime.Value = tempPlayerStatisticVersion.ActivationTime.ToString();
            scheduledDeactivationTime.Value = tempPlayerStatisticVersion.ScheduledDeactivationTime.ToString();
            deactivationTime.Value = tempPlayerStatisticVersion.DeactivationTime.ToString();
            // The status is taken from the Status property and stored as text in archiveStatus.
            archiveStatus.Value = tempPlayerStatisticVersion.Status.ToString();
            // The download URL is copied unchanged.
            archiveDownloadURL.Value = tempPlayerStatisticVersion.ArchiveDownloadUrl;

            // The selected wrapper is stored only after all field copies succeed, so later actions
            // can use this one version without repeating the index lookup.
            storeStatistics.Value = temp;

            // Finish completes the action in the same frame.
            Finish();
        }
    }
}
