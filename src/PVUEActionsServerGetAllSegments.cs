/*
 * Reads the title's player segment definitions and hands them to the FSM as an array of wrapper
 * objects. On entry an empty request is sent. The success callback wraps each segment, assigns the
 * array to segments, optionally logs and finishes. The failure callback logs, records the error
 * code name and fires errorEvent without finishing.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab;
using PlayFab.ServerModels;
using WeltaLin.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory ("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Retrieves an array of player segment definitions. Results from this can be used in subsequent API calls such as GetPlayersInSegment which requires a Segment ID. While segment names can change the ID for that segment will not change.")]
	public class PVUEActionsServerGetAllSegments : FsmStateAction
	{
		[ActionSection("Response Properties")]
		[Tooltip ("Array of segments for this title. (Read Only)")]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(WeltaLin.ServerModels.GetSegmentResult))]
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
			GetAllSegmentsRequest request = new GetAllSegmentsRequest ();
			PlayFabServerAPI.GetAllSegments (request, (result) =>
            {
				WeltaLin.ServerModels.GetSegmentResult[] temporaryCachedList = new WeltaLin.ServerModels.GetSegmentResult[result.Segments.Count];
				for (int i = 0; i < result.Segments.Count; i++)
				{
					// Each SDK segment is stored inside its own new ScriptableObject, so five
					// segments create five instances on every run.
					temporaryCachedList[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.GetSegmentResult>();
					temporaryCachedList [i].getSegmentResult = result.Segments [i];
				}
				// The array is assigned only after every slot is filled, so the variable never
				// sees a partly built array.
				segments.Values = temporaryCachedList;
				
				if (log) 
				{
					Debug.Log ("PVUELog - Getting All Segments was successful (Admin)!");
				}
				Finish();
			},(errorCall) => 
			{
				Debug.Log ("PVUELog - There was an error All Segments (Admin)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				Fsm.Event (errorEvent);
			});
		}
	}
}
