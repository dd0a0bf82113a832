/*
 * Fetches a player's friend leaderboard for one statistic through the PlayFab server API and
 * exposes the entries to PlayMaker. OnEnter copies the FSM variables and the two friend-source
 * flags into a request and starts the call. On success each returned entry is wrapped in a freshly
 * created ScriptableObject so it can sit in the FsmArray leaderBoard, and then Finish lets the
 * state machine continue. On failure the error text goes to error and errorEvent is sent instead
 * of Finish.
 */
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    using PlayFab.ServerModels;
    using PlayFab;
    using UnityEngine;
    using PlayerLeaderboardEntry = WeltaLin.ServerModels.PlayerLeaderboardEntry;

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves a list of ranked friends of the given player for the given statistic, starting from the indicated point in the leaderboard")]
    public class PVUEActionsServerGetFriendLeaderboard : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("The player whose friend leaderboard to get.")]
        public FsmString playfabID;
        [RequiredField]
        [Tooltip("Statistic used to rank friends for this leaderboard.")]
        public FsmString statisticName;
        [RequiredField]
        [Tooltip("Position in the leaderboard to start this listing (defaults to the first entry).")]
        public FsmInt startPosition;
        [RequiredField]
        [Tooltip("Maximum number of entries to retrieve.")]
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
        [Tooltip("Indicates whether Steam service friends should be included in the response. Default is true.")]
        public bool includeSteamFriends = true;
        [Tooltip("Indicates whether Facebook friends should be included in the response. Default is true.")]
        public bool includeFacebookFriends = true;

        public override void OnEnter()
        {
            var Request = new GetFriendLeaderboardRequest
            {
                PlayFabId = playfabID.Value,
                StatisticName = statisticName.Value,
                StartPosition = startPosition.Value,
                MaxResultsCount = maxResultsCount.Value,
                IncludeSteamFriends = includeSteamFriends,
                IncludeFacebookFriends = includeFacebookFriends
            };

            PlayFabServerAPI.GetFriendLeaderboard(Request, (result) =>
            {
                // The wrapper array is sized to the response list, so a zero-entry leaderboard
                // leaves leaderBoard holding an empty array rather than its old contents.
                PlayerLeaderboardEntry[] tempPlayerLeaderboardEntries = new PlayerLeaderboardEntry[result.Leaderboard.Count];
                for (int leaderboardIndex = 0; leaderboardIndex < result.Leaderboard.Count; leaderboardIndex++)
                {
                    // CreateInstance requires the wrapper to be a ScriptableObject, and each call
                    // makes a new instance, so every successful run allocates one object per
                    // entry; for example, 10 entries give 10 new instances.
                    tempPlayerLeaderboardEntries[leaderboardIndex] = ScriptableObject.CreateInstance<PlayerLeaderboardEntry>();
                    tempPlayerLeaderboardEntries[leaderboardIndex].playerLeaderboardEntry = result.Leaderboard[leaderboardIndex];
                }

                // Assigning Values replaces the whole array in one step, and the entries keep the
                // order in which the service returned them.
                leaderBoard.Values = tempPlayerLeaderboardEntries;

                if (log)
                {
                    Debug.Log("PVUELog - Getting Friend Leaderboard was successful (Server)!");
                }
                //Switch to next FSM action after main part of the code is excecuted.
                Finish();
            }, (errorCall) =>
            {
                Debug.Log("PVUELog - There was an error Getting Friend Leaderboard (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent); //Call a custom event due to an error
            });
        }
    }
}
