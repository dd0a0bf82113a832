/*
 * Sends a batch of statistic updates for one user to the PlayFab server API from a PlayMaker
 * state. Each inspector array element is a WeltaLin StatisticUpdate wrapper. OnEnter takes the
 * PlayFab StatisticUpdate held in each wrapper, puts them into a list in array order and sends the
 * request. Success finishes the action. Failure stores the error text and sends errorEvent.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab;
using PlayFab.ServerModels;
using UnityEngine;
using System.Collections.Generic;
using WeltaLin.ServerModels;
using System.Linq;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip ("Updates the values of the specified title-specific statistics for the user.")]
	public class PVUEActionsServerUpdatePlayerStatistics : FsmStateAction 
	{
        [ActionSection ("Request Properties")]
		[RequiredField]
		[Tooltip ("User for whom statistics are being requested.")]
		public FsmString playfabID;
        [RequiredField]
        [UIHint(UIHint.ScriptComponent)]
		[Tooltip ("Statistics to be updated with the provided values.")]
		[ArrayEditor(typeof(WeltaLin.ServerModels.StatisticUpdate))]
		public FsmArray statistics;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter()
		{
			// The cast throws if the array holds another type. An empty array sends an empty
			// statistics list.
			WeltaLin.ServerModels.StatisticUpdate[] updates = statistics.Values.Cast<WeltaLin.ServerModels.StatisticUpdate>().ToArray();
			// The output array has the same length as the input, so index i in both refers to the
			// same entry.
			PlayFab.ServerModels.StatisticUpdate[] statisticUpdates = new PlayFab.ServerModels.StatisticUpdate[updates.Length];
			
			for (int i = 0; i < statisticUpdates.Length; i++)
			{
				// A null element passes the cast as null and then throws NullReferenceException
				// here, before any request is sent.
				statisticUpdates[i] = updates[i].statisticUpdate;			
			}
			
			// The list keeps the order of the inspector array.
			UpdatePlayerStatisticsRequest request = new UpdatePlayerStatisticsRequest {
				PlayFabId = playfabID.Value,
				Statistics = new List<PlayFab.ServerModels.StatisticUpdate>(statisticUpdates)
			};
			
			// The reply carries no data, so success only logs and finishes.
			PlayFabServerAPI.UpdatePlayerStatistics(request, result => 
			{
                if (log == true)
                {
                    UnityEngine.Debug.Log ("PVUELog - Updating Player Statistics was successful (Server)!");
                }
                Finish();
			}, errorCall => 
			{
                // This log runs even when log is off.
                UnityEngine.Debug.Log ("PVUELog - There was an error Updating Player Statistics (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				// Finish is not called on failure, so the state moves on only through the
				// transition tied to errorEvent.
				Fsm.Event(errorEvent);
			});
		}
	}	
}
