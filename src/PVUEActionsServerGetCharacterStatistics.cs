/*
 * Reads every statistic stored on one character through the PlayFab server API. The returned
 * dictionary is split into two parallel FSM arrays, with names in one and integer values in the
 * other. OnEnter sends the request. Success fills both arrays and finishes, while failure stores
 * the error text and raises errorEvent.
 */
namespace HutongGames.PlayMaker.Actions {
	using PlayFab;
	using PlayFab.ServerModels;
	using System;
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.Events;

	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Retrieves the title-specific custom data for the user which is readable and writable by the client.")]
	public class PVUEActionsServerGetCharacterStatistics : FsmStateAction {
		#region RequestProperties
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;
		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
		public FsmString characterID;
		#endregion

		#region ResponseProperties
		[ActionSection("Response Properties")]
		[Tooltip("User specific data for this title. Key of Key-Value Pair (Read Only)")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray CharacterStatistics_Keys;
		[Tooltip("User specific data for this title. Value of Key-Value Pair. Data stored for the specified user data key. (Read Only)")]
		[ArrayEditor(VariableType.Int, "", 0, 0, 65536)]
		public FsmArray CharacterStatistics_Value;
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
			var request = new GetCharacterStatisticsRequest { PlayFabId = playfabID.Value, CharacterId = characterID.Value };
			PlayFabServerAPI.GetCharacterStatistics(request, (result) => {
				// Keys and Values of one dictionary enumerate in matching order, so index i of the
				// key array pairs with index i of the value array.
				CharacterStatistics_Keys.Values = new List<string>(result.CharacterStatistics.Keys).ToArray();
				// Example: {kills: 5, deaths: 2} gives keys [kills, deaths] and values [5, 2]; an
				// empty dictionary gives two empty arrays.
				List<int> ValueList = new List<int>(result.CharacterStatistics.Values);
				// FsmArray.Values is an object array, so each int is boxed into a new object[] of
				// the same length instead of being assigned as an int[].
				CharacterStatistics_Value.Values = new object[ValueList.Count];
				for (int i = 0; i < ValueList.Count; i++) {
					CharacterStatistics_Value.Values[i] = ValueList[i];
				}
				if (log) { Debug.Log("PVUELog - Getting Character Statistics was successful (Server)!"); }
				Finish();
			}, (errorCall) => {
				Debug.Log("PVUELog - There was an error Getting Character Statistics (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			}, null, null);
		}
	}
}
