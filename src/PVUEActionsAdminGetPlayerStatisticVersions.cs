/*
 * Lists the version history of one player statistic through the PlayFab Admin API. The statistic
 * name is sent as given. On success each returned version record gets its own new ScriptableObject
 * wrapper, and the array replaces playerStatistics in service order. On failure the error text is
 * stored and errorEvent fires instead of Finish.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// This PlayMaker Action allows developers to get the player statistic versions.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Retrieves the information on the available versions of the specified statistic.")]
	public class PVUEActionsAdminGetPlayerStatisticVersions : FsmStateAction
	{
		// Request Properties
		[ActionSection("Request Properties")]
		[Tooltip("Unique name of the statistic.")]
		public FsmString statisticName;
		
		// Response Properties
		[ActionSection("Response Properties")]
		[UIHint(UIHint.ScriptableObject)]
		[ArrayEditor(typeof(WeltaLin.AdminModels.PlayerStatisticVersion), "", 0, 0, 65536)]
		[Tooltip("Version change history of the statistic. (Read Only)")]
		public FsmArray playerStatistics;
		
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
			GetPlayerStatisticVersionsRequest request = new GetPlayerStatisticVersionsRequest ();
			// statisticName carries no RequiredField attribute, so the inspector allows leaving it
			// unset; whatever value it holds is sent unchanged.
			request.StatisticName = statisticName.Value;
			
			// Make the actual PlayFab API call.
			PlayFabAdminAPI.GetPlayerStatisticVersions(request, result =>
			{
				// Sized from the result count; with no versions the output becomes an empty array.
				WeltaLin.AdminModels.PlayerStatisticVersion[] tempPlayerStatistics = new WeltaLin.AdminModels.PlayerStatisticVersion[result.StatisticVersions.Count];
				for (int i = 0; i < result.StatisticVersions.Count; i++) {
					// Response Properties
					tempPlayerStatistics[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.PlayerStatisticVersion>();
					tempPlayerStatistics[i].playerStatisticVersion = result.StatisticVersions[i];
				}
				// Every element is filled before this single assignment, which replaces whatever
				// the variable held before.
				playerStatistics.Values = tempPlayerStatistics;
					
				if (log) { Debug.Log("PVUELog - Getting Player Statistic Versions was successful!"); }
				Finish();
			}, errorCall => {
				Debug.Log("PVUELog - There was an error Getting Player Statistic Versions! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
				}
			);
		}	
	}
}
