/*
 * Picks one player statistic definition out of a PlayMaker array by position and copies its name,
 * version, reset interval and aggregation method into separate variables. It also stores the
 * chosen entry itself in an object variable. Everything runs once in OnEnter, which ends with
 * Finish.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System;

namespace HutongGames.PlayMaker.Actions {
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Player Statistic Definition properties using the given index.")]
    public class PVUEActionsAdminGetPlayerStatisticDefinitionPropertiesFromIndex : FsmStateAction {

        [ActionSection("Request Properties")]

        [Tooltip("Array of Player Statistic Definitions.")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.AdminModels.PlayerStatisticDefinition), "", 0, 0, 65536)]
        public FsmArray statisticDefinitions;

        [Tooltip("The index of the value in the array.")]
        public FsmInt index;

        [ActionSection("Response Properties")]

        [Tooltip("Unique name of the statistic. (Read Only)")]
        public FsmString statisticName;

        [Tooltip("Current active version of the statistic, incremented each time the statistic resets. (Read Only)")]
        public FsmInt currentVersion;

        [Tooltip("Interval at which the values of the statistic for all players are reset automatically. (Read Only)")]
        public FsmString versionChangeInterval;

        [Tooltip("The aggregation method to use in updating the statistic (defaults to last). (Read Only)")]
        public FsmString aggregationMethod;

        [UIHint(UIHint.Variable)]
        [Tooltip("Store the current Player Statistic Definition Info.")]
        [ObjectType(typeof(WeltaLin.AdminModels.PlayerStatisticDefinition))]
        public FsmObject storeDefinitions;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter () {
            // index must lie between 0 and the array length minus one, or the lookup throws
            // IndexOutOfRangeException. With three definitions, index 2 picks the last one and
            // index 3 throws. A null slot, or an entry of another type, makes temp null, and the
            // next line then throws NullReferenceException.
            var temp = (statisticDefinitions.Values [index.Value]) as WeltaLin.AdminModels.PlayerStatisticDefinition;
            var tempPlayerStatisticDefinition = temp.playerStatisticDefinition;

            statisticName.Value = tempPlayerStatisticDefinition.StatisticName;
            // Convert.ToInt32 fits the version into the FsmInt. A value outside the int range
            // throws OverflowException, which stops the method before storeDefinitions and Finish
            // run.
            currentVersion.Value = Convert.ToInt32(tempPlayerStatisticDefinition.CurrentVersion);
            versionChangeInterval.Value = tempPlayerStatisticDefinition.VersionChangeInterval.ToString();
            aggregationMethod.Value = tempPlayerStatisticDefinition.AggregationMethod.ToString();

            // The selected wrapper is written only after every field copy has succeeded. This
            // gives later actions the single chosen definition without repeating the index lookup.
            storeDefinitions.Value = temp;

            // Finish ends the action in the same frame, so the state can move on once its other
            // actions are done.
            Finish();
        }
    }
}
