/*
 * Reads one page of player profiles in a PlayFab segment through the Admin API. The segment id,
 * token lifetime, page size and continuation token are taken from FSM variables. To page further,
 * the state is run again with continuationTokenResult copied into continuationToken. On success
 * the segment count, the next token and one ScriptableObject per profile are written out before
 * Finish; on failure the error text is stored and errorEvent fires.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// This PlayMaker Action allows developers to get all player profiles/accounts that are in the supplied segment.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Allows for paging through all players in a given segment. This API creates a snapshot of all player profiles that match the segment definition at the time of its creation and lives through the Total Seconds to Live, refreshing its life span on each subsequent use of the Continuation Token. Profiles that change during the course of paging will not be reflected in the results. AB Test segments are currently not supported by this operation.")]
	public class PVUEActionsAdminGetPlayersInSegment : FsmStateAction
	{
		// Request Properties
		[ActionSection("Request Properties")]
		[Tooltip("Unique identifier for this segment.")]
		public FsmString segmentID;
		[Tooltip("Number of seconds to keep the continuation token active. After token expiration it is not possible to continue paging results. Default is 300 (5 minutes). Maximum is 1,800 (30 minutes).")]
		public FsmInt secondsToLive;
		[Tooltip("Maximum number of profiles to load. Default is 1,000. Maximum is 10,000.")]
		public FsmInt maxBatchSize;
		[Tooltip("Continuation token if retrieving subsequent pages of results.")]
		public FsmString continuationToken;
		
		// Response Properties
		[ActionSection("Response Properties")]
		[Tooltip("Count of profiles matching this segment.")]
		public FsmInt profilesInSegment;
		[Tooltip("Continuation token to use to retrieve subsequent pages of results. If token returns null there are no more results.")]
		public FsmString continuationTokenResult;
		[UIHint(UIHint.ScriptableObject)]
		[ArrayEditor(typeof(WeltaLin.AdminModels.PlayerProfile), "", 0, 0, 65536)]
		[Tooltip("Array of segments the requested player currently belongs to. (Read Only)")]
		public FsmArray playerProfiles;
		
		// Miscellaneous Properties
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		// Initialize
		public override void OnEnter()
		{
			// Request Properties
			GetPlayersInSegmentRequest request = new GetPlayersInSegmentRequest ();
			request.SegmentId = segmentID.Value;
			// Convert.ToUInt32 throws OverflowException for a negative int, so a negative
			// secondsToLive or maxBatchSize stops OnEnter before the API call and neither callback
			// runs; zero converts to 0 and is sent as is.
			request.SecondsToLive = System.Convert.ToUInt32(secondsToLive.Value);
			request.MaxBatchSize = System.Convert.ToUInt32(maxBatchSize.Value);
			// Passing the continuationTokenResult of an earlier run here is how a later page is
			// requested; the value is sent unchanged.
			request.ContinuationToken = continuationToken.Value;
			
			// Make the actual PlayFab API call.
			PlayFabAdminAPI.GetPlayersInSegment(request, result =>
			{
				// Response Properties
				profilesInSegment.Value = result.ProfilesInSegment;
				// Always overwritten, so a token from an earlier page does not linger when the
				// result carries none.
				continuationTokenResult.Value = result.ContinuationToken;
				// One wrapper per returned profile, in result order; an empty page yields an empty
				// array.
				WeltaLin.AdminModels.PlayerProfile[] tempPlayerProfiles = new WeltaLin.AdminModels.PlayerProfile[result.PlayerProfiles.Count];
				for (int i = 0; i < result.PlayerProfiles.Count; i++) {
					// Response Properties
					tempPlayerProfiles[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.PlayerProfile>();
					tempPlayerProfiles[i].playerProfile = result.PlayerProfiles[i];
				}
				playerProfiles.Values = tempPlayerProfiles;
				
				if (log) { Debug.Log("PVUELog - Getting Players In Segment was successful (Admin)!"); }
				Finish();
			}, errorCall => {
				// Logged regardless of the log flag; outputs from any earlier successful page are
				// left untouched here.
				Debug.Log("PVUELog - There was an error Getting Players In Segment (Admin)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
				}
			);
		}	
	}
}
