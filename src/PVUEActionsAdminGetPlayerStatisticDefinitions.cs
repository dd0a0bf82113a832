/*
 * Fetches every player statistic definition of the title through the PlayFab Admin API, and the
 * request carries no fields. On success each returned definition is wrapped in its own
 * ScriptableObject, and the whole set replaces the contents of statisticDefinitions in the order
 * the service returned them. On failure the error text is stored and errorEvent fires.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// This PlayMaker Action allows developers to get all player statistic definitions.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Retrieves the configuration information for all player statistics defined in the title, regardless of whether they have a reset interval..")]
	public class PVUEActionsAdminGetPlayerStatisticDefinitions : FsmStateAction
	{
		// Response Properties
		[ActionSection("Response Properties")]
		[UIHint(UIHint.ScriptableObject)]
		[ArrayEditor(typeof(WeltaLin.AdminModels.PlayerStatisticDefinition), "", 0, 0, 65536)]
		[Tooltip("Updated statistic definition.")]
		public FsmArray statisticDefinitions;
		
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
			GetPlayerStatisticDefinitionsRequest request = new GetPlayerStatisticDefinitionsRequest ();

			// Make the actual PlayFab API call.
			PlayFabAdminAPI.GetPlayerStatisticDefinitions(request, result =>
			{
				// The array is sized from the result count, so an empty result sets
				// statisticDefinitions to an empty array rather than keeping earlier entries.
				WeltaLin.AdminModels.PlayerStatisticDefinition[] tempStatisticDefinitions = new WeltaLin.AdminModels.PlayerStatisticDefinition[result.Statistics.Count];
				for (int i = 0; i < result.Statistics.Count; i++) {
					WeltaLin.AdminModels.PlayerStatisticDefinition statisticDefinitionPointer = ScriptableObject.CreateInstance<WeltaLin.AdminModels.PlayerStatisticDefinition>();
					statisticDefinitionPointer.playerStatisticDefinition = result.Statistics[i];
					// Response Properties
					tempStatisticDefinitions[i] = statisticDefinitionPointer;
				}
				// Assigned once after the loop, so the FSM variable never holds a half-filled
				// array.
				statisticDefinitions.Values = tempStatisticDefinitions;
					
				if (log) { Debug.Log("PVUELog - Getting Player Definitions was successful!"); }
				Finish();
			}, errorCall => {
				// Logged regardless of the log flag; no Finish on this path.
				Debug.Log("PVUELog - There was an error Getting Player Definitions! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
				}
			);
		}	
	}
}
