/*
 * Fetches the slice of a statistic's leaderboard around a given player through the PlayFab server
 * API and stores it in a PlayMaker array. OnEnter sends the statistic name, the player ID and a
 * result count, and no start position is passed. On success the entries are wrapped one by one in
 * new ScriptableObjects, written to leaderBoard, and Finish is called. On failure the error text
 * is stored and errorEvent fires.
 */
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    using PlayFab.ServerModels;
    using PlayFab;
    using UnityEngine;
    using PlayerLeaderboardEntry = WeltaLin.ServerModels.PlayerLeaderboardEntry;

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves a list of ranked users for the given statistic, centered on the currently signed-in user.")]
    public class PVUEActionsServerGetLeaderboardAroundUser : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Statistic used to rank friends for this leaderboard.")]
        public FsmString statisticName;
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;
        [RequiredField]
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
            // The centre of the slice comes from the playfabID given here, so the FSM must fill
            // that variable before this state runs.
            var Request = new GetLeaderboardAroundUserRequest
            {
                StatisticName = statisticName.Value,
                PlayFabId = playfabID.Value,
                MaxResultsCount = maxResultsCount.Value
            };

            PlayFabServerAPI.GetLeaderboardAroundUser(Request, (result) =>
            {
                // The array is sized to the returned count, so an empty response leaves
                // leaderBoard holding an empty array.
                PlayerLeaderboardEntry[] tempPlayerLeaderboardEntries = new PlayerLeaderboardEntry[result.Leaderboard.Count];
                for (int leaderboardIndex = 0; leaderboardIndex < result.Leaderboard.Count; leaderboardIndex++)
                {
                    // A new wrapper is created per entry, holding the service entry object by
                    // reference.
                    tempPlayerLeaderboardEntries[leaderboardIndex] = ScriptableObject.CreateInstance<PlayerLeaderboardEntry>();
                    tempPlayerLeaderboardEntries[leaderboardIndex].playerLeaderboardEntry = result.Leaderboard[leaderboardIndex];
                }

                leaderBoard.Values = tempPlayerLeaderboardEntries;

                if (log)
                {
                    // Both this message and the error message use the same text as the plain
                    // leaderboard action, so the logs do not tell the two actions apart.
                    Debug.Log("PVUELog - Getting Leaderboard was successful (Server)!");
                }
                //Switch to next FSM action after main part of the code is excecuted.
                Finish();
            }, (errorCall) =>
            {
                Debug.Log("PVUELog - There was an error Getting Leaderboard (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent); //Call a custom event due to an error
            });
        }
    }
}
