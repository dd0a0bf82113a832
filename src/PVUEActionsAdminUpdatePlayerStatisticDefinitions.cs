/*
 * Updates a statistic's definition through the PlayFab admin API, from a PlayMaker state action.
 * The statistic name, reset interval and aggregation method go into an
 * UpdatePlayerStatisticDefinitionRequest. On success, the returned definition is wrapped in a new
 * ScriptableObject, stored in statisticDefinition, and the state finishes. On failure, the error
 * text is stored and errorEvent fires without finishing.
 */
using UnityEngine;
using PlayFab;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Updates the values of the specified title-specific statistics for the user. By default, clients are not permitted to update statistics. Developers may override this setting in the Playfab Game Manager > Settings > API Features.")]
	public class PVUEActionsAdminUpdatePlayerStatisticDefinitions : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique name of the statistic.")]
		public FsmString statisticName;
		[Tooltip("Interval at which the values of the statistic for all players are reset (changes are effective at the next occurance of the new interval boundary).")]
		public PlayFab.AdminModels.StatisticResetIntervalOption versionChangeInterval;
		[Tooltip("The aggregation method to use in updating the statistic (defaults to last).")]
		public PlayFab.AdminModels.StatisticAggregationMethod aggregationMethod;
		
		[ActionSection("Response Properties")]
		[Tooltip("Updated statistic definition.")]
		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(WeltaLin.AdminModels.PlayerStatisticDefinition))]
		public FsmObject statisticDefinition;
		
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter()
		{
			var request = new PlayFab.AdminModels.UpdatePlayerStatisticDefinitionRequest()
			{
				StatisticName = statisticName.Value,
				VersionChangeInterval = versionChangeInterval,
				AggregationMethod = aggregationMethod
			};
			PlayFabAdminAPI.UpdatePlayerStatisticDefinition(request, (result) =>
            {
				// An FsmObject can only hold a Unity object, so the PlayFab definition is placed
				// inside a new ScriptableObject wrapper.
				PlayerStatisticDefinition tempPlayerStatisticDefinition = ScriptableObject.CreateInstance<PlayerStatisticDefinition>();
				tempPlayerStatisticDefinition.playerStatisticDefinition = result.Statistic;
				statisticDefinition.Value = tempPlayerStatisticDefinition;
				if(log)
				{
					Debug.Log("PVUELog - Updating Player Statistic Definitions was successful!");
				}
				Finish();
			}, (errorCall) =>
            {
				// This is logged regardless of the log flag. With no Finish call, the state stays
				// active until errorEvent causes a transition.
				Debug.Log("PVUELog - There was an error Updating Player Statistic Definitions! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			});
		}
	}
}
