/*
 * Reads one wrapped award-Steam-achievement entry out of a PlayMaker array and copies its fields
 * into FSM variables. OnEnter picks the element at index and unwraps the PlayFab server model
 * inside it. It writes the player ID, achievement name and award result into the response
 * variables, stores the picked wrapper in storeAchievement, and then finishes the action in the
 * same frame.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System;
using PlayFab;
using WeltaLin;
using WeltaLin.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Award Steam Achievement Item using the given index.")]
	public class PVUEActionsServerGetAwardSteamAchievementItemPropertiesFromIndex : FsmStateAction
	{
		// Properties
		[ActionSection("Request Properties")]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(AwardSteamAchievementItem), "", 0, 0, 65536)] 
		[Tooltip("Array of Award Steam Achievement Item.")]
		public FsmArray achievements;
		/// <summary>
		/// Zero-based and read once, when the state is entered.
		/// </summary>
		[Tooltip("The index of the value in the array.")]
		public FsmInt index;

		[ActionSection("Response Properties")]
		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed. (Read Only)")]
		public FsmString playfabID;
		[Tooltip("Unique Steam achievement name. (Read Only)")]
		public FsmString achievementName;
		[Tooltip("Result of the award attempt (only valid on response, not on request). (Read Only)")]
		public FsmBool result;
		[UIHint(UIHint.Variable)]
		[Tooltip("Store the current single Award Steam Achievement Item Info. (Read Only)")]
		[ObjectType(typeof(AwardSteamAchievementItem))]
		public FsmObject storeAchievement;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter()	// main part of code executed in this action
		{
			// index must lie between 0 and the array length minus one, or indexing throws
			// IndexOutOfRangeException. An element of another type becomes null through the "as"
			// cast, and the next line then throws when it reads from it.
			AwardSteamAchievementItem tempAwardSteamAchievementItem = achievements.Values[index.Value] as AwardSteamAchievementItem;

			PlayFab.ServerModels.AwardSteamAchievementItem _tempAwardSteamAchievementItem = tempAwardSteamAchievementItem.awardSteamAchievementItem;

			playfabID.Value = _tempAwardSteamAchievementItem.PlayFabId;
			achievementName.Value = _tempAwardSteamAchievementItem.AchievementName;
			result.Value = _tempAwardSteamAchievementItem.Result;

			// The wrapper itself is stored, not the inner PlayFab model, matching the ObjectType
			// declared on storeAchievement.
			storeAchievement.Value = tempAwardSteamAchievementItem;
			
			Finish();
		}

	}
}
