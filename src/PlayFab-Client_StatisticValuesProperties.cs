/*
 * Two PlayMaker actions read a wrapped player statistic version out of an FSM array, copy its
 * fields into separate FSM variables and finish in the same frame, without any network call. Both
 * unwrap the PlayFab model held in the wrapper's playerStatisticVersion field and store its times
 * as text. The first reads the array's first element. The second reads the element at index and
 * also stores the wrapper object itself in storeStatistics.
 */
using System;
using HutongGames.PlayMaker;
using PlayFab;
using UnityEngine;
using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// All outputs are written inside OnEnter, and Finish is called before it returns, so later
	/// states can read them at once.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Player Statistic Version.")]
	public class PVUEActionsClientGetPlayerStatisticVersionProperties : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[Tooltip("Array of Player Statistic Versions."), UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(PlayerStatisticVersion), "", 0, 0, 65536)]
		public FsmArray playerStatistics;
		[Tooltip("The index of the value in the array.")]
		public FsmInt index;
		
		[ActionSection("Response Properties")]
		
		[Tooltip("Name of the statistic when the version became active. (Read Only)")]
		public FsmString statisticName;
		[Tooltip("Version of the statistic. (Read Only)")]
		public FsmInt version;
		[Tooltip("Time at which the statistic version was scheduled to become active, based on the configured ResetInterval. (Read Only)")]
		public FsmString scheduledActivationTime;
		[Tooltip("Time when the statistic version became active. (Read Only)")]
		public FsmString activationTime;
		[Tooltip("Time at which the statistic version was scheduled to become inactive, based on the configured ResetInterval. (Read Only)")]
		public FsmString scheduledDeactivationTime;
		[Tooltip("Time when the statistic version became inactive due to statistic version incrementing. (Read Only)")]
		public FsmString deactivationTime;
		[Tooltip("Status of the process of saving player statistic values of the previous version to a downloadable archive. (Read Only)")]
		public FsmString archiveStatus;
		[Tooltip("URL for the downloadable archive of player statistic values, if available. (Read Only)")]
		public FsmString archiveDownloadURL;
		
		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			// Reads the first element of the array and unwraps the PlayFab model from it.
			PlayerStatisticVersion tStatisticVersion = playerStatistics.Values[0] as PlayerStatisticVersion;
			PlayFab.ClientModels.PlayerStatisticVersion statisticVersion = tStatisticVersion.playerStatisticVersion;

			statisticName.Value = statisticVersion.StatisticName;
			// Convert.ToInt32 throws OverflowException if Version exceeds Int32.MaxValue.
			version.Value = Convert.ToInt32(statisticVersion.Version);
			// Times are stored as ToString() text. If one is a nullable with no value, the stored
			// string is empty.
			scheduledActivationTime.Value = statisticVersion.ScheduledActivationTime.ToString();
			activationTime.Value = statisticVersion.ActivationTime.ToString();
			scheduledDeactivationTime.Value = statisticVersion.ScheduledDeactivationTime.ToString();
			deactivationTime.Value = statisticVersion.DeactivationTime.ToString();

			Finish();
		}
	}

	/// <summary>
	/// Uses the same field mapping as the action above, but selects the element by index and also
	/// outputs the wrapper itself.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Player Statistic Version using the given index.")]
	public class PVUEActionsClientGetPlayerStatisticVersionPropertiesFromIndex : FsmStateAction
	{
		[ActionSection("Request Properties")]
		
		[Tooltip("Array of Player Statistic Versions."), UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(PlayerStatisticVersion), "", 0, 0, 65536)]
		public FsmArray playerStatistics;
		[Tooltip("The index of the value in the array.")]
		public FsmInt index;
		
		[ActionSection("Response Properties")]
		
		[Tooltip("Name of the statistic when the version became active. (Read Only)")]
		public FsmString statisticName;
		[Tooltip("Version of the statistic. (Read Only)")]
		public FsmInt version;
		[Tooltip("Time at which the statistic version was scheduled to become active, based on the configured ResetInterval. (Read Only)")]
		public FsmString scheduledActivationTime;
		[Tooltip("Time when the statistic version became active. (Read Only)")]
		public FsmString activationTime;
		[Tooltip("Time at which the statistic version was scheduled to become inactive, based on the configured ResetInterval. (Read Only)")]
		public FsmString scheduledDeactivationTime;
		[Tooltip("Time when the statistic version became inactive due to statistic version incrementing. (Read Only)")]
		public FsmString deactivationTime;
		[Tooltip("Status of the process of saving player statistic values of the previous version to a downloadable archive. (Read Only)")]
		public FsmString archiveStatus;
		[Tooltip("URL for the downloadable archive of player statistic values, if available. (Read Only)")]
		public FsmString archiveDownloadURL;
		
		/// <summary>
		/// Filled only by this action's OnEnter, with the element picked by index.
		/// </summary>
		[UIHint(UIHint.Variable)]
		[Tooltip("Store the current Item Instance Info.")]
		[ObjectType(typeof(PlayerStatisticVersion))]
		public FsmObject storeStatistics;
		
		[ActionSection("Miscellaneous Properties")]
		
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			// index.Value must lie between 0 and Length-1, or the array access throws
			// IndexOutOfRangeException. With 3 versions, index 2 reads the last one.
			PlayerStatisticVersion tStatisticVersion = playerStatistics.Values[index.Value] as PlayerStatisticVersion;
			PlayFab.ClientModels.PlayerStatisticVersion statisticVersion = tStatisticVersion.playerStatisticVersion;

			statisticName.Value = statisticVersion.StatisticName;
			version.Value = Convert.ToInt32(statisticVersion.Version);
			scheduledActivationTime.Value = statisticVersion.ScheduledActivationTime.ToString();
			activationTime.Value = statisticVersion.ActivationTime.ToString();
			scheduledDeactivationTime.Value = statisticVersion.ScheduledDeactivationTime.ToString();
			deactivationTime.Value = statisticVersion.DeactivationTime.ToString();

			// Stores the same wrapper object as the array element, not a copy. Changes made
			// through storeStatistics therefore show up in the array too.
			storeStatistics.Value = tStatisticVersion;
			
			Finish();
		}
	}
}
