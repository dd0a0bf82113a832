/*
 * Retrieves the version history of one statistic through the PlayFab server API and exposes it to
 * PlayMaker. OnEnter builds a request from statisticName alone and starts the call. On success
 * every version record is wrapped in a new ScriptableObject, the array replaces statisticVersions,
 * and Finish lets the FSM advance. On failure the error text is stored and errorEvent is sent.
 */
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    using PlayFab.ServerModels;
    using PlayFab;
    using UnityEngine;
    using PlayerStatisticVersion = WeltaLin.ServerModels.PlayerStatisticVersion;

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves the information on the available versions of the specified statistic.")]
    public class PVUEActionsServerGetPlayerStatisticVersions : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("Unique name of the statistic.")]
        public FsmString statisticName;
        [ActionSection("Response Properties")]
        [UIHint(UIHint.FsmArray)]
        [ArrayEditor(typeof(PlayerStatisticVersion))]
        [Tooltip("Version change history of the statistic. (Read Only)")]
        public FsmArray statisticVersions;
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // No player ID is part of this request; only the statistic name is sent.
            var Request = new GetPlayerStatisticVersionsRequest
            {
                StatisticName = statisticName.Value
            };

            PlayFabServerAPI.GetPlayerStatisticVersions(Request, (result) =>
            {
                // Element i of the wrapper array holds result.StatisticVersions[i], so the
                // service's ordering is kept; for example, 4 versions give indices 0 to 3.
                PlayerStatisticVersion[] tempPlayerStatisticVersions = new PlayerStatisticVersion[result.StatisticVersions.Count];
                for (int resultIndex = 0; resultIndex < result.StatisticVersions.Count; resultIndex++)
                {
                    tempPlayerStatisticVersions[resultIndex] = ScriptableObject.CreateInstance<PlayerStatisticVersion>();
                    tempPlayerStatisticVersions[resultIndex].playerStatisticVersion = result.StatisticVersions[resultIndex];
                }

                statisticVersions.Values = tempPlayerStatisticVersions;

                if (log)
                {
                    // Unlike the other server actions' messages, this message and the error
                    // message omit the "(Server)" suffix, so log searches for that suffix will
                    // miss this action.
                    Debug.Log("PVUELog - Getting Player Statistic Versions was successful!");
                }
                //Switch to next FSM action after main part of the code is excecuted.
                Finish();
            }, (errorCall) =>
            {
                Debug.Log("PVUELog - There was an error Getting Player Statistic Versions! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent); //Call a custom event due to an error
            });
        }
    }
}
