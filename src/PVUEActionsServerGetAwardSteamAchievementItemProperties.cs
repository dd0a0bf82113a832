/*
 * Unpacks a stored achievement award item into separate FSM variables: the player id, the
 * achievement name and the award outcome. The wrapper comes from achievement, its inner item is
 * read, and the three fields are copied straight across. No server call is made, and the action
 * finishes within OnEnter.
 */
namespace HutongGames.PlayMaker.Actions {
	using WeltaLin.ServerModels;
	using PlayFab;
	using PlayFab.ServerModels;
	using UnityEngine;
	using UnityEngine.Events;
	using AwardSteamAchievementItem = WeltaLin.ServerModels.AwardSteamAchievementItem;

	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Award Steam Achievement Item properties.")]
	public class PVUEActionsServerGetAwardSteamAchievementItemProperties : FsmStateAction {
		#region RequestProperties
		[ActionSection("Request Properties")]
		[ObjectType(typeof(AwardSteamAchievementItem))]
		[Tooltip("Stored properties of Award Steam Achievement Item Info.")]
		[UIHint(UIHint.Variable)]
		public FsmObject achievement;
		#endregion

		#region ResponseProperties
		[ActionSection("Response Properties")]
		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed. (Read Only)")]
		public FsmString playfabID;
		[Tooltip("Unique Steam achievement name. (Read Only)")]
		public FsmString achievementName;
		[Tooltip("Result of the award attempt (only valid on response, not on request). (Read Only)")]
		public FsmBool result;
		#endregion

		#region MiscProperties
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		#endregion

		public override void OnEnter() {
			// achievement must hold this wrapper type; the as cast gives null for any other
			// object.
			AwardSteamAchievementItem achievementItem = achievement.Value as AwardSteamAchievementItem;
			var item = achievementItem.awardSteamAchievementItem;
			playfabID.Value = item.PlayFabId;
			achievementName.Value = item.AchievementName;
			// Copied as a plain bool into the FsmBool output. No log message is written here, even
			// when log is set.
			result.Value = item.Result;
			Finish();
		}
	}
}
