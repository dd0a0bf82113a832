/*
 * Pages through the players of a segment through the PlayFab server API and exposes one page of
 * profiles to PlayMaker. OnEnter converts the two FsmInt limits to unsigned values and sends them
 * with the segment ID and any continuation token. On success the profile count and the next token
 * are stored, and each profile is wrapped in a new ScriptableObject for playerProfiles before
 * Finish; on failure the error text is stored and errorEvent fires. To read further pages, the FSM
 * must copy continuationTokenResult into continuationToken and re-enter this state.
 */
using HutongGames.PlayMaker;
using System;

namespace HutongGames.PlayMaker.Actions
{
    using PlayFab.ServerModels;
    using PlayFab;
    using UnityEngine;
    using PlayerProfile = WeltaLin.ServerModels.PlayerProfile;

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Allows for paging through all players in a given segment. This API creates a snapshot of all player profiles that match the segment definition at the time of its creation and lives through the Total Seconds to Live, refreshing its life span on each subsequent use of the Continuation Token. Profiles that change during the course of paging will not be reflected in the results. AB Test segments are currently not supported by this operation.")]
    public class PVUEActionsServerGetPlayersInSegment : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("Unique identifier for this segment.")]
        public FsmString segmentID;
        [Tooltip("Number of seconds to keep the continuation token active. After token expiration it is not possible to continue paging results. Default is 300 (5 minutes). Maximum is 1,800 (30 minutes).")]
        public FsmInt secondsToLive;
        [Tooltip("Maximum number of profiles to load. Default is 1,000. Maximum is 10,000.")]
        public FsmInt maxBatchSize;
        /// <summary>
        /// Leave this empty for the first page; for later pages it takes the value last written to
        /// continuationTokenResult.
        /// </summary>
        [Tooltip("Continuation token if retrieving subsequent pages of results.")]
        public FsmString continuationToken;
        [ActionSection("Response Properties")]
        [Tooltip("Count of profiles matching this segment.")]
        public FsmInt profilesInSegment;
        [Tooltip("Continuation token to use to retrieve subsequent pages of results. If token returns null there are no more results.")]
        public FsmString continuationTokenResult;
        [UIHint(UIHint.FsmArray)]
        [ArrayEditor(typeof(PlayerProfile))]
        [Tooltip("Array of segments the requested player currently belongs to. (Read Only)")]
        public FsmArray playerProfiles;
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // Convert.ToUInt32 throws OverflowException for a negative int, so secondsToLive and
            // maxBatchSize must be zero or more; for example, 300 converts to 300u, while -1
            // throws before any request is sent.
            var Request = new GetPlayersInSegmentRequest
            {
                SegmentId = segmentID.Value,
                SecondsToLive = Convert.ToUInt32(secondsToLive.Value),
                MaxBatchSize = Convert.ToUInt32(maxBatchSize.Value),
                ContinuationToken = continuationToken.Value
            };
            PlayFabServerAPI.GetPlayersInSegment(Request, (result) =>
            {
                // This holds the count the service reports for the segment, which can differ from
                // the number of profiles in this page.
                profilesInSegment.Value = result.ProfilesInSegment;
                // This is overwritten on every success, so a paging loop always sees the token
                // belonging to the page it just read.
                continuationTokenResult.Value = result.ContinuationToken;
                // The array is sized to the profiles in this page only, and each wrapper holds the
                // service's profile object by reference.
                PlayerProfile[] tempPlayerProfiles = new PlayerProfile[result.PlayerProfiles.Count];
                for (int resultsIndex = 0; resultsIndex < result.PlayerProfiles.Count; resultsIndex++)
                {
                    tempPlayerProfiles[resultsIndex] = ScriptableObject.CreateInstance<PlayerProfile>();
                    tempPlayerProfiles[resultsIndex].playerProfile = result.PlayerProfiles[resultsIndex];
                }

                playerProfiles.Values = tempPlayerProfiles;

                if (log)
                {
                    Debug.Log("PVUELog - Getting Players In Segment was successful (Server)!");
                }
                //Switch to next FSM action after main part of the code is excecuted.
                Finish();
            }, (errorCall) =>
            {
                Debug.Log("PVUELog - There was an error Getting Players In Segment (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent); //Call a custom event due to an error
            });
        }
    }
}
