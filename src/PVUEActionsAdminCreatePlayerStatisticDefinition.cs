/*
 * Creates a player statistic definition through the PlayFab Admin API from a PlayMaker state.
 * OnEnter copies the three inspector fields into a request and sends it. The call returns at once,
 * and one of two callbacks runs later. On success the returned definition is wrapped in a newly
 * created ScriptableObject and stored in statisticDefinition before Finish ends the action. On
 * failure the error text goes to error and errorEvent is fired.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// This PlayMaker Action allows developers to create a new player statistic definition.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Updates the values of the specified title-specific statistics for the user. By default, clients are not permitted to update statistics. Developers may override this setting in the Playfab Game Manager > Settings > API Features.")]
	public class PVUEActionsAdminCreatePlayerStatisticDefinition : FsmStateAction
	{
		// Request Properties
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique name of the statistic.")]
		public FsmString statisticName;
		/// <summary>
		/// Serialized as a plain enum rather than an Fsm variable, so it is set in the inspector
		/// and cannot be bound to a state variable; the same holds for aggregationMethod.
		/// </summary>
		[Tooltip("Interval at which the values of the statistic for all players are reset (changes are effective at the next occurance of the new interval boundary).")]
		public StatisticResetIntervalOption versionChangeInterval;
		[Tooltip("The aggregation method to use in updating the statistic (defaults to last).")]
		public StatisticAggregationMethod aggregationMethod;
		
		// Response Properties
		[ActionSection("Response Properties")]
		[UIHint(UIHint.ScriptableObject)]
		[ObjectType(typeof(WeltaLin.AdminModels.PlayerStatisticDefinition))]
		[Tooltip("Created statistic definition.")]
		public FsmObject statisticDefinition;
		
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
			CreatePlayerStatisticDefinitionRequest request = new CreatePlayerStatisticDefinitionRequest ();
			request.StatisticName = statisticName.Value;
			request.VersionChangeInterval = versionChangeInterval;
			request.AggregationMethod = aggregationMethod;

			// Make the actual PlayFab API call.
			PlayFabAdminAPI.CreatePlayerStatisticDefinition(request, result =>
			{
				// The PlayFab result is a plain model, so it is held in a new ScriptableObject
				// whose field refers to it, letting it sit in the FsmObject variable; every
				// successful call makes a new instance.
				WeltaLin.AdminModels.PlayerStatisticDefinition statisticDefinitionPointer = ScriptableObject.CreateInstance<WeltaLin.AdminModels.PlayerStatisticDefinition>();
				statisticDefinitionPointer.playerStatisticDefinition = result.Statistic;
				// Response Properties
				statisticDefinition.Value = statisticDefinitionPointer;
					
				if (log) { Debug.Log("PVUELog - Creating Player Statistic Definition was successful!"); }
				Finish();
			}, errorCall => {
				// Logged whatever the log flag says; this path sets error and fires errorEvent but
				// does not call Finish.
				Debug.Log("PVUELog - There was an error Creating Player Statistic Definition! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
				}
			);
		}	
	}
}
