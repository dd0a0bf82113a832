/*
 * Copies the properties of one player statistic version, held in a PlayMaker object variable, into
 * separate variables. These are the statistic name, the version number, four activation and
 * deactivation times, the archive status and the archive download URL. The work runs once in
 * OnEnter, which then calls Finish.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System;

namespace HutongGames.PlayMaker.Actions {

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Player Statistic Version properties.")]
    public class PVUEActionsAdminGetPlayerStatisticVersionProperties : FsmStateAction {

        [ActionSection("Request Properties")]

        [Tooltip("Array of Player Statistic Versions.")]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.AdminModels.PlayerStatisticVersion))]
        public FsmObject playerStatistic;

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

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter () {
            // The variable must hold a PlayerStatisticVersion wrapper. Otherwise the as-cast gives
            // null, and reading playerStatisticVersion on the next line throws
            // NullReferenceException.
            var temp = playerStatistic.Value as WeltaLin.AdminModels.PlayerStatisticVersion;
            var tempPlayerStatisticVersion = temp.playerStatisticVersion;

            statisticName.Value = tempPlayerStatisticVersion.StatisticName;
            // Convert.ToInt32 fits the version into an FsmInt. A value outside the int range
            // throws OverflowException, and none of the time or archive fields below are then set.
            version.Value = Convert.ToInt32(tempPlayerStatisticVersion.Version);
            // The four times are stored as text, not as time values. Their format is whatever the
            // value type's ToString produces, so later actions must parse or compare that text.
            scheduledActivationTime.Value = tempPlayerStatisticVersion.ScheduledActivationTime.ToString();
            activationTime.Value = tempPlayerStatisticVersion.ActivationTime.ToString();
            scheduledDeactivationTime.Value = tempPlayerStatisticVersion.ScheduledDeactivationTime.ToString();
            deactivationTime.Value = tempPlayerStatisticVersion.DeactivationTime.ToString();
            // The status is read from the Status property into archiveStatus as its ToString text.
            archiveStatus.Value = tempPlayerStatisticVersion.Status.ToString();
            // The URL is copied as given, with no conversion.
            archiveDownloadURL.Value = tempPlayerStatisticVersion.ArchiveDownloadUrl;

            // Finish completes the action in the frame it started.
            Finish();
        }
    }
}
