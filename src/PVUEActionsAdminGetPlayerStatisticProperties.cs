/*
 * Reads one player statistic, held in a PlayMaker object variable, and spreads its ID, name, value
 * and version into separate variables. An optional debug log follows. All of this happens once in
 * OnEnter, which then calls Finish.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System;

namespace HutongGames.PlayMaker.Actions {

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Player Statistic properties.")]
    public class PVUEActionsAdminGetPlayerStatisticProperties : FsmStateAction {

        [ActionSection("Request Properties")]

        [Tooltip("Array of Player Statistics.")]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.AdminModels.PlayerStatistic))]
        public FsmObject playerStatistic;

        [ActionSection("Response Properties")]

        [Tooltip("Statistic ID. (Read Only)")]
        public FsmString statisticID;

        [Tooltip("Statistic version (0 if not a versioned statistic). (Read Only)")]
        public FsmInt statisticVersion;

        [Tooltip("Current statistic value. (Read Only)")]
        public FsmInt statisticValue;

        [Tooltip("Statistic name. (Read Only)")]
        public FsmString statisticName;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter () {
            // The object variable must hold a PlayerStatistic wrapper. Any other content makes the
            // as-cast give null, and reading playerStatistic on the next line throws
            // NullReferenceException.
            var temp = playerStatistic.Value as WeltaLin.AdminModels.PlayerStatistic;
            var tempPlayerStatistic = temp.playerStatistic;

            statisticID.Value = tempPlayerStatistic.Id;
            statisticName.Value = tempPlayerStatistic.Name;
            // Both the value and the version go through Convert.ToInt32 to fit an FsmInt. A number
            // outside the int range throws OverflowException, which skips the log and Finish
            // below.
            statisticValue.Value = Convert.ToInt32(tempPlayerStatistic.StatisticValue);
            statisticVersion.Value = Convert.ToInt32(tempPlayerStatistic.StatisticVersion);

            // The message is written only after every field has been set, so it appears only when
            // all four copies succeeded.
            if (log) {
                Debug.Log ("PVUELog - Getting Player Statistic Properties was successful! (Admin)");
            }

            // Finish completes the action in the frame it started.
            Finish();
        }
    }
}
