/*
 * Asks the PlayFab admin API to clear every statistic for one player, as a PlayMaker state action.
 * It passes only the player ID and writes no result. On success it finishes the state; on failure
 * it stores the error text and fires errorEvent.
 */
using UnityEngine;
using PlayFab;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Completely removes all statistics for the specified user, for the current game.")]
	public class PVUEActionsAdminResetUserStatistics : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;
		
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter()
		{
			var request = new PlayFab.AdminModels.ResetUserStatisticsRequest()
			{
				PlayFabId = playfabID.Value
			};
			PlayFabAdminAPI.ResetUserStatistics(request, (result) =>
            {
				// The success result carries nothing used here, so success only optionally logs
				// and then finishes.
				if(log)
				{
					Debug.Log("PVUELog - Resetting User Statistics was successful!");
				}
				Finish();
			}, (errorCall) =>
            {
				Debug.Log("PVUELog - There was an error Resetting User Statistics! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			});
		}
	}
}
