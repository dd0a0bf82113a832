/*
 * Lists the segments a player belongs to through the PlayFab server API and exposes them as a
 * PlayMaker array. OnEnter sends only the player ID. The success handler wraps each returned
 * segment in a new ScriptableObject, replaces segments with the result and calls Finish, while the
 * failure handler stores the error text and sends errorEvent.
 */
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    using PlayFab.ServerModels;
    using PlayFab;
    using UnityEngine;
    using GetSegmentResult = WeltaLin.ServerModels.GetSegmentResult;

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("List all segments that a player currently belongs to at this moment in time.")]
    public class PVUEActionsServerGetPlayerSegments : FsmStateAction
    {
        /// <summary>
        /// This field is not marked required, and its Value goes into the request as it is.
        /// </summary>
        [ActionSection("Request Properties")]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;
        [ActionSection("Response Properties")]
        [UIHint(UIHint.FsmArray)]
        [ArrayEditor(typeof(GetSegmentResult))]
        [Tooltip("Array of segments the requested player currently belongs to. (Read Only)")]
        public FsmArray segments;
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            var Request = new GetPlayersSegmentsRequest
            {
                PlayFabId = playfabID.Value
            };
            PlayFabServerAPI.GetPlayerSegments(Request, (result) =>
            {
                // For example, a player in 3 segments gives a 3-element array whose element i
                // wraps result.Segments[i], and zero segments give an empty array.
                GetSegmentResult[] tempGetSegmentResults = new GetSegmentResult[result.Segments.Count];
                for (int resultsIndex = 0; resultsIndex < result.Segments.Count; resultsIndex++)
                {
                    tempGetSegmentResults[resultsIndex] = ScriptableObject.CreateInstance<GetSegmentResult>();
                    tempGetSegmentResults[resultsIndex].getSegmentResult = result.Segments[resultsIndex];
                }

                // This replaces the previous contents entirely, so segments from an earlier run do
                // not remain.
                segments.Values = tempGetSegmentResults;

                if (log)
                {
                    Debug.Log("PVUELog - Getting Player Segments was successful (Server)!");
                }
                //Switch to next FSM action after main part of the code is excecuted.
                Finish();
            }, (errorCall) =>
            {
                // This message is logged regardless of the log flag.
                Debug.Log("PVUELog - There was an error Getting Player Segments (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent); //Call a custom event due to an error
            });
        }
    }
}
