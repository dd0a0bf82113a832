/*
 * Copies the fields of one player statistic definition, held in a PlayMaker object variable, into
 * separate string and int variables that later actions can read. All the work happens once in
 * OnEnter when the state is entered, which then calls Finish, so the action does nothing on later
 * frames.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System;

namespace HutongGames.PlayMaker.Actions {

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Player Statistic Definition properties.")]
    public class PVUEActionsAdminGetPlayerStatisticDefinitionProperties : FsmStateAction {

        [ActionSection("Request Properties")]

        [Tooltip("Array of Player Statistic Definitions.")]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.AdminModels.PlayerStatisticDefinition))]
        public FsmObject statisticDefinition;

        [ActionSection("Response Properties")]

        [Tooltip("Unique name of the statistic. (Read Only)")]
        public FsmString statisticName;

        [Tooltip("Current active version of the statistic, incremented each time the statistic resets. (Read Only)")]
        public FsmInt currentVersion;

        [Tooltip("Interval at which the values of the statistic for all players are reset automatically. (Read Only)")]
        public FsmString versionChangeInterval;

        [Tooltip("The aggregation method to use in updating the statistic (defaults to last). (Read Only)")]
        public FsmString aggregationMethod;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter () {
            // The variable must hold a PlayerStatisticDefinition wrapper. If it holds another type
            // or is empty, the as-cast gives null and reading playerStatisticDefinition on the
            // next line throws NullReferenceException.
            var temp = statisticDefinition.Value as WeltaLin.AdminModels.PlayerStatisticDefinition;
            var tempPlayerStatisticDefinition = temp.playerStatisticDefinition;

            statisticName.Value = tempPlayerStatisticDefinition.StatisticName;
            // Convert.ToInt32 turns the version into the int an FsmInt holds. A value outside the
            // int range throws OverflowException instead of wrapping, and the remaining fields are
            // then left as they were.
            currentVersion.Value = Convert.ToInt32(tempPlayerStatisticDefinition.CurrentVersion);
            // The interval and aggregation method are kept as the text their ToString produces, so
            // later actions must compare against that exact text.
            versionChangeInterval.Value = tempPlayerStatisticDefinition.VersionChangeInterval.ToString();
            aggregationMethod.Value = tempPlayerStatisticDefinition.AggregationMethod.ToString();

            // Finish marks the action complete in the same frame it started, so the state's
            // FINISHED event can fire once all its actions are done.
            Finish();
        }
    }
}
