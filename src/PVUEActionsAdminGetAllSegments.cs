/*
 * PlayMaker action that retrieves the title's segment definitions through the PlayFab Admin API
 * and stores them in segments. OnEnter sends an empty request. The result callback copies each
 * returned segment into a new GetSegmentResult ScriptableObject in the order the server returned
 * them, assigns the array, optionally logs and calls Finish. The error callback instead records
 * the error text and fires errorEvent, leaving the action unfinished.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using WeltaLin.AdminModels;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Retrieves an array of player segment definitions. Results from this can be used in subsequent API calls such as GetPlayersInSegment which requires a Segment ID. While segment names can change the ID for that segment will not change.")]
    public class PVUEActionsAdminGetAllSegments : FsmStateAction
    {
        /// <summary>
        /// Each element's getSegmentResult field holds one PlayFab segment model. Three returned
        /// segments become a three-element array of new wrapper objects, which replaces whatever
        /// the array held before.
        /// </summary>
        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Array of segments for this title. (Read Only)")]
        [ArrayEditor(typeof(GetSegmentResult), "", 0, 0, 65536)]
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
            // Create new GetAllSegmentsRequest with input paramters
            PlayFab.AdminModels.GetAllSegmentsRequest request = new PlayFab.AdminModels.GetAllSegmentsRequest
            {
                
            };

            // Get All Segments
            PlayFab.PlayFabAdminAPI.GetAllSegments(request, result =>
            {
                // Create new GetSegmentResult array
                GetSegmentResult[] theSegments = new GetSegmentResult[result.Segments.Count];

                // Iterate through result
                for (int i = 0; i < result.Segments.Count; i++)
                {

                    // Create GetSegmentResult ScritableObject
                    theSegments[i] = ScriptableObject.CreateInstance<GetSegmentResult>();

                    // Assign value
                    theSegments[i].getSegmentResult = result.Segments[i];
                }

                // Assign value
                segments.Values = theSegments;

                // Debug Log
                if (log == true)
                {
                    Debug.Log("PVUELog - Getting All Segments was successful (Admin)!");
                }

                // Finish
                Finish();

            }, (errorCall) =>
            {
                // Debug Log
                Debug.Log("PVUELog - There was an error Getting All Segments (Admin)! The error is: '" + errorCall.Error + "'!");
                // ToString turns the PlayFab error value into text so it fits the FsmString, and
                // the same value is also written to the log just above regardless of the log flag.
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }, null, null);
        }
    }
}
