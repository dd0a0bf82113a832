/*
 * Asks the PlayFab admin API to move a named statistic to a new version, from a PlayMaker state
 * action. The response's version record is wrapped in a new ScriptableObject and stored in
 * playerStatistic before the state finishes. On error, the text goes to error and errorEvent
 * fires, with no Finish.
 */
using UnityEngine;
using System;
using PlayFab;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Resets the indicated statistic, removing all player entries for it and backing up the old values.")]
	public class PVUEActionsAdminIncrementPlayerStatisticVersion : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[Tooltip("Unique name of the statistic.")]
		public FsmString statisticName;
		
		[ActionSection("Response Properties")]
		[Tooltip("Version change history of the statistic. (Read Only)")]
		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(WeltaLin.AdminModels.PlayerStatisticVersion))]
		public FsmObject playerStatistic;
		
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter()
		{
			var request = new PlayFab.AdminModels.IncrementPlayerStatisticVersionRequest()
			{
				StatisticName = statisticName.Value
			};
			PlayFabAdminAPI.IncrementPlayerStatisticVersion(request, (result) =>
            {
				// The wrapper is a new ScriptableObject because an FsmObject can only hold a Unity
				// object, so the plain PlayFab version record is placed inside it.
				PlayerStatisticVersion tempPlayerStatistic = ScriptableObject.CreateInstance<PlayerStatisticVersion>();
				tempPlayerStatistic.playerStatisticVersion = result.StatisticVersion;
				playerStatistic.Value = tempPlayerStatistic;
				if(log)
				{
					Debug.Log("PVUELog - Incrementing Player Statistic Version was successful!");
				}
				Finish();
			}, (errorCall) =>
            {
				// This is logged regardless of log. The state stays active unless errorEvent
				// triggers a transition.
				Debug.Log("PVUELog - There was an error Incrementing Player Statistic Version! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			});
		}
	}
}
