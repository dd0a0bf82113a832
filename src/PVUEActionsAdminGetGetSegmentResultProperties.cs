/*
 * Copies the ID, name and AB test parent of one segment result into three string variables,
 * reading the result wrapper from a single object variable rather than from an array. OnEnter
 * performs the whole copy and calls Finish, so the action ends on entering the state.
 */
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Get Segment Result Info properties.")]
    public class PVUEActionsAdminGetGetSegmentResultProperties : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [ObjectType(typeof(GetSegmentResult))]
        [UIHint(UIHint.Variable)]
        [Tooltip("Array of Get Segment Result Info.")]
        public FsmObject segment;

        [Tooltip("The index of the item requested from the Get Segment Result Info.")]
        public FsmInt index;

        [ActionSection("Response Properties")]
        [Tooltip("Unique identifier for this segment. (Read Only)")]
        public FsmString segmentID;
        [Tooltip("Segment name. (Read Only)")]
        public FsmString segmentName;
        [Tooltip("Identifier of the segments AB Test, if it is attached to one. (Read Only)")]
        public FsmString abTestParent;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // segment must hold a GetSegmentResult wrapper. For an empty variable or another type,
            // the as-cast gives null and the next line throws.
            var getSegmentResultInfo = segment.Value as global::WeltaLin.AdminModels.GetSegmentResult;
            // getSegmentResult is the inner result whose three fields are copied into the outputs
            // below.
            var getSegmentResult = getSegmentResultInfo.getSegmentResult;

            segmentID.Value = getSegmentResult.Id;
            segmentName.Value = getSegmentResult.Name;
            abTestParent.Value = getSegmentResult.ABTestParent;

            Finish();
        }
    }
}
