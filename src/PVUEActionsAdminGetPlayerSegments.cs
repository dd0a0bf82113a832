/*
 * PlayMaker action that asks the PlayFab Admin API which segments one player belongs to at the
 * moment of the call, and stores them as GetSegmentResult wrappers in segments. The result
 * callback builds one new ScriptableObject per returned segment, replaces the array, optionally
 * logs and calls Finish. The error callback sets error and fires errorEvent.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using WeltaLin.AdminModels;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("List all segments that a player currently belongs to at this moment in time.")]
    public class PVUEActionsAdminGetPlayerSegments : FsmStateAction
    {
        /// <summary>
        /// This field is not marked RequiredField, so the editor does not force a value, and
        /// whatever it holds is sent unchanged as PlayFabId.
        /// </summary>
        [ActionSection("Request Properties")]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;

        /// <summary>
        /// It uses the same GetSegmentResult wrapper as the all-segments action, so elements of
        /// both arrays hold the same kind of PlayFab segment model. An empty segment list in the
        /// response yields a zero-length array.
        /// </summary>
        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Array of segments the requested player currently belongs to. (Read Only)")]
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
            // Create new GetPlayersSegmentsRequest with input paramters
            PlayFab.AdminModels.GetPlayersSegmentsRequest request = new PlayFab.AdminModels.GetPlayersSegmentsRequest
            {
                PlayFabId = playfabID.Value
            };

            // Get Player Segments
            PlayFab.PlayFabAdminAPI.GetPlayerSegments(request, result =>
            {
                // Create new GetSegmentResult list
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
                    Debug.Log("PVUELog - Getting Player Segments was successful (Admin)!");
                }

                // Finish
                Finish();

            }, (errorCall) =>
            {
                // Debug Log
                Debug.Log("PVUELog - There was an error Getting Player Segments (Admin)! The error is: '" + errorCall.Error + "'!");
                // Outputs from an earlier successful run keep their values here, and only error is
                // updated.
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }, null, null);
        }
    }
}
