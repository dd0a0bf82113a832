/*
 * Runs PlayFab's server-side read of a player's statistics as a PlayMaker state action. OnEnter
 * converts the two editor arrays into PlayFab request types and sends the request. The call
 * returns at once, and the outcome arrives later through one of two lambdas. On success, the
 * player id and each returned statistic are copied into FSM variables and the action finishes. On
 * error, the error text is stored and errorEvent is sent.
 */
using System.Collections.Generic;
using UnityEngine;
using PlayFab;
using HutongGames.PlayMaker;
using WeltaLin.ServerModels;
using System.Linq;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// The category attribute places this action in the PlayMaker action browser, under the same
	/// group as the other server actions.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Retrieves the current version and values for the indicated statistics, for the local player.")]
	public class PVUEActionsServerGetPlayerStatistics : FsmStateAction
	{
        /// <summary>
        /// playfabID, statisticNames, statisticNameVersions For Request
        /// </summary>
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("User for whom statistics are being requested.")]
        public FsmString playfabID;

        /// <summary>
        /// Holds plain strings, and each string becomes one entry of the request's StatisticNames
        /// in the same order.
        /// </summary>
        [Tooltip("Statistics to return (current version will be returned for each).")]
        [ArrayEditor(VariableType.String)]
        public FsmArray statisticNames;

        /// <summary>
        /// Holds StatisticNameVersion wrapper objects, not PlayFab types. OnEnter takes the PlayFab
        /// value out of each wrapper's statisticNameVersion field.
        /// </summary>
        [UIHint(UIHint.Variable)]
        [Tooltip("Statistics to return, if StatisticNames is not set (only statistics which have a version matching that provided will be returned).")]
        [ArrayEditor(typeof(StatisticNameVersion))]
        public FsmArray statisticNameVersions;


        /// <summary>
        /// playfabIDResponse, statistics
        /// </summary>
        [ActionSection("Response Properties")]

        [Tooltip("PlayFab unique identifier of the user whose statistics are being returned.")]
        public FsmString playfabIDResponse;

        /// <summary>
        /// Each success replaces this with newly created StatisticValue wrappers, one per statistic
        /// in the response, kept in response order.
        /// </summary>
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(StatisticValue))]
        [Tooltip("User statistics for the requested user. (Read Only)")]
        public FsmArray statistics;


        /// <summary>
        /// error, log, errorEvent
        /// </summary>
        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        /// <summary>
        /// Controls only the success message; the failure message is logged whether this is set or
        /// not.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        /// <summary>
        /// Sent by the error lambda after error has been filled, so the state it leads to can
        /// already read the text.
        /// </summary>
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;


        /// <summary>
        /// OnEnter Start
        /// </summary>
        public override void OnEnter()
        {
            // The array must hold StatisticNameVersion wrappers, or the cast throws before any
            // request is sent.
            StatisticNameVersion[] localstatisticNameVersions = statisticNameVersions.Values.Cast<StatisticNameVersion>().ToArray();
            // The unwrapped copy matches the wrapper count. For example, three wrappers give a
            // three-element array whose element i is wrapper i's statisticNameVersion.
            PlayFab.ServerModels.StatisticNameVersion[] neededstatisticNameVersions = new PlayFab.ServerModels.StatisticNameVersion[localstatisticNameVersions.Length];
            for (int i = 0; i < neededstatisticNameVersions.Length; i++)
            {
                neededstatisticNameVersions[i] = localstatisticNameVersions[i].statisticNameVersion;
            }

            // Both lists are always sent, even when empty; an element that is not a string makes
            // the cast throw.
            List<string> needstatisticNames = new List<string>(statisticNames.Values.Cast<string>());


            // Both lists go into one request. The name list and the name-version list are built
            // independently of each other.
            var request = new PlayFab.ServerModels.GetPlayerStatisticsRequest
            {
                PlayFabId = playfabID.Value,
                StatisticNames = needstatisticNames,
                StatisticNameVersions = new List<PlayFab.ServerModels.StatisticNameVersion>(neededstatisticNameVersions)
            };

            // The result is delivered later to one of the two lambdas, so the action stays active
            // until Finish or the error event.
            PlayFabServerAPI.GetPlayerStatistics(request, result =>
            {
                playfabIDResponse.Value = result.PlayFabId;

                // One wrapper is created per returned statistic. A response with no statistics
                // stores an empty array.
                StatisticValue[] needStatistics = new StatisticValue[result.Statistics.Count];
                for (int i = 0; i < result.Statistics.Count; i++)
                {
                    needStatistics[i] = ScriptableObject.CreateInstance<StatisticValue>();
                    needStatistics[i].statisticValue = result.Statistics[i];
                }

                // Assigning a new array discards whatever an earlier run of this action stored.
                statistics.Values = needStatistics;

                // Every output is written before Finish below, so the next state sees complete
                // values.
                if (log)
                {
                    Debug.Log("PVUELog - Getting Player Statistics was successful (Server)!");
                }

                //Finish
                Finish();
            }, errorCall =>
            {
                // This path always logs and does not call Finish. It leaves the state through
                // errorEvent instead.
                Debug.Log("PVUELog - There was an error Getting Player Statistics (Server)! The error is: '" + errorCall.Error + "'!");
                //Errors Gave
                error.Value = errorCall.Error.ToString();

                //Finish using fsM State Machine to State Error
                Fsm.Event(errorEvent);
            });
        }
    }
}
