/*
 * Picks one segment wrapper out of an array variable by index and copies its ID, name and AB test
 * parent into string variables. It also keeps the chosen wrapper in an object variable. The copy
 * matches the single-object segment action; the array lookup and the stored wrapper are the
 * additions. All of it runs in OnEnter, which ends with Finish.
 */
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Get Segment Result Info properties using given index.")]
    public class PVUEActionsAdminGetGetSegmentResultPropertiesFromIndex : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(GetSegmentResult), "", 0, 0, 65536)]
        [Tooltip("Array of Get Segment Result Info.")]
        public FsmArray segments;

        [Tooltip("The index of the item requested from the Get Segment Result Info.")]
        public FsmInt index;

        [ActionSection("Response Properties")]
        [Tooltip("Unique identifier for this segment. (Read Only)")]
        public FsmString segmentID;
        [Tooltip("Segment name. (Read Only)")]
        public FsmString segmentName;
        [Tooltip("Identifier of the segments AB Test, if it is attached to one. (Read Only)")]
        public FsmString abTestParent;

        [ObjectType(typeof(GetSegmentResult))]
        [UIHint(UIHint.Variable)]
        [Tooltip("Store the current Get Segment Result Info.")]
        public FsmObject storeSegmentsInfo;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // An index outside 0 to Values.Length - 1 throws here, before any output changes. For
            // index 2, the array needs at least three elements.
            var getSegmentsInfo = segments.Values[index.Value] as global::WeltaLin.AdminModels.GetSegmentResult;
            // The inner result is read through the wrapper's getSegmentResult field, the same
            // field the single-object action reads.
            var getSegmentsInfo_Result = getSegmentsInfo.getSegmentResult;

            segmentID.Value = getSegmentsInfo_Result.Id;
            segmentName.Value = getSegmentsInfo_Result.Name;
            abTestParent.Value = getSegmentsInfo_Result.ABTestParent;
            // The wrapper is stored after the strings, so later actions can reach the same segment
            // object directly.
            storeSegmentsInfo.Value = getSegmentsInfo;

            Finish();
        }
    }
}
