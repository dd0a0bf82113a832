/*
 * Selects one player statistic from a PlayMaker array by index, then copies its ID, name, value
 * and version into separate variables. It also stores the chosen entry in an object variable and
 * optionally logs success. Everything runs once in OnEnter, which ends with Finish.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System;

namespace HutongGames.PlayMaker.Actions {
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Player Statistic properties.")]
    public class PVUEActionsAdminGetPlayerStatisticPropertiesFromIndex : FsmStateAction {

        [ActionSection("Request Properties")]

        [Tooltip("Array of Player Statistics.")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.AdminModels.PlayerStatistic), "", 0, 0, 65536)]
        public FsmArray playerStatistics;

        [Tooltip("The index of the value in the array.")]
        public FsmInt index;

        [ActionSection("Response Properties")]

        [Tooltip("Statistic ID. (Read Only)")]
        public FsmString statisticID;

        [Tooltip("Statistic version (0 if not a versioned statistic). (Read Only)")]
        public FsmInt statisticVersion;

        [Tooltip("Current statistic value. (Read Only)")]
        public FsmInt statisticValue;

        [Tooltip("Statistic name. (Read Only)")]
        public FsmString statisticName;

        [UIHint(UIHint.Variable)]
        [Tooltip("Store the current Player Statistic properties.")]
        [ObjectType(typeof(WeltaLin.AdminModels.PlayerStatistic))]
        public FsmObject storeStatistic;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter () {
            // index must be between 0 and the array length minus one, or the lookup throws
            // IndexOutOfRangeException. For example, with two statistics, index 1 is the last
            // valid one. A null slot, or an entry of another type, makes temp null, and the next
            // line then throws.
            var temp = playerStatistics.Values [index.Value] as WeltaLin.AdminModels.PlayerStatistic;
            var tempPlayerStatistic = temp.playerStatistic;

            statisticID.Value = tempPlayerStatistic.Id;
            statisticName.Value = tempPlayerStatistic.Name;
            // Convert.ToInt32 fits each number into an FsmInt. Values outside the int range throw
            // OverflowException before the entry is stored or logged.
            statisticValue.Value = Convert.ToInt32(tempPlayerStatistic.StatisticValue);
            statisticVersion.Value = Convert.ToInt32(tempPlayerStatistic.StatisticVersion);

            // The chosen wrapper is stored after the field copies, so later actions can work on
            // this one statistic without indexing the array again.
            storeStatistic.Value = temp;

            // The log is written only when every copy above succeeded.
            if (log) {
                Debug.Log ("PVUELog - Getting Player Statistic Properties was successful! (Admin)");
            }

            // Finish completes the action in the same frame.
            Finish();
        }
    }
}
