/*
 * Reads one page of the global leaderboard for a statistic through the PlayFab server API and
 * stores it in a PlayMaker array. OnEnter passes the statistic name, start position and result
 * count straight into the request and starts the asynchronous call. The success handler wraps each
 * entry in a new ScriptableObject, replaces leaderBoard with them and calls Finish. The error
 * handler writes the error text and sends errorEvent.
 */
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    using PlayFab.ServerModels;
    using PlayFab;
    using UnityEngine;
    using PlayerLeaderboardEntry = WeltaLin.ServerModels.PlayerLeaderboardEntry;

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves a list of ranked users for the given statistic, starting from the indicated point in the leaderboard.")]
    public class PVUEActionsServerGetLeaderboard : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Statistic used to rank friends for this leaderboard.")]
        public FsmString statisticName;
        [RequiredField]
        [Tooltip("Position in the leaderboard to start this listing (defaults to the first entry).")]
        public FsmInt startPosition;
        /// <summary>
        /// Unlike the other request fields, this one is not marked required, but OnEnter still
        /// reads its Value unconditionally.
        /// </summary>
        [Tooltip("Maximum number of entries to retrieve. Default 10, maximum 100.")]
        public FsmInt maxResultsCount;
        [ActionSection("Response Properties")]
        [UIHint(UIHint.FsmArray)]
        [ArrayEditor(typeof(PlayerLeaderboardEntry))]
        [Tooltip("Ordered list of leaderboard entries. (Read Only)")]
        public FsmArray leaderBoard;
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        
        public override void OnEnter()
        {
            var Request = new GetLeaderboardRequest
            {
                StatisticName = statisticName.Value,
                StartPosition = startPosition.Value,
                MaxResultsCount = maxResultsCount.Value
            };

            PlayFabServerAPI.GetLeaderboard(Request, (result) =>
            {
                // The array is sized to the count actually returned, not to maxResultsCount; for
                // example, asking for 10 entries and receiving 4 gives a 4-element array.
                PlayerLeaderboardEntry[] tempPlayerLeaderboardEntries = new PlayerLeaderboardEntry[result.Leaderboard.Count];
                for (int leaderboardIndex = 0; leaderboardIndex < result.Leaderboard.Count; leaderboardIndex++)
                {
                    // Each entry gets its own wrapper instance, and the service's entry object is
                    // stored in playerLeaderboardEntry by reference.
                    tempPlayerLeaderboardEntries[leaderboardIndex] = ScriptableObject.CreateInstance<PlayerLeaderboardEntry>();
                    tempPlayerLeaderboardEntries[leaderboardIndex].playerLeaderboardEntry = result.Leaderboard[leaderboardIndex];
                }

                leaderBoard.Values = tempPlayerLeaderboardEntries;

                if (log)
                {
                    Debug.Log("PVUELog - Getting Leaderboard was successful (Server)!");
                }
                //Switch to next FSM action after main part of the code is excecuted.
                Finish();
            }, (errorCall) =>
            {
                // This matches the success log's wording pattern but ignores the log flag.
                Debug.Log("PVUELog - There was an error Getting Leaderboard (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent); //Call a custom event due to an error
            });
        }
    }
}
