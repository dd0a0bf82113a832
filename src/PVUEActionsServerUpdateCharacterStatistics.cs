/*
 * Writes integer statistics onto one character through the PlayFab server API. OnEnter first pairs
 * two parallel FSM arrays, names and values, into a dictionary, then sends it with the player and
 * character ids. Success only logs and finishes. Failure stores the error text and raises
 * errorEvent without finishing.
 */
namespace HutongGames.PlayMaker.Actions {
	using PlayFab;
	using PlayFab.ServerModels;
	using System;
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.Events;

	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Updates the values of the specified title-specific statistics for the specific character. By default, clients are not permitted to update statistics. Developers may override this setting in the Game Manager > Settings > API Features.")]
	public class PVUEActionsServerUpdateCharacterStatistics : FsmStateAction {
		#region RequestProperties
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;
		[Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
		public FsmString characterID;
		[Tooltip("Statistics to be updated with the provided values. Key of Key-Value Pair (Read Only)")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray CharacterStatistics_Keys;
		[Tooltip("Statistics to be updated with the provided values. Value of Key-Value Pair. Data stored for the specified user data key. (Read Only)")]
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
			Dictionary<string, int> CharacterStatistics = new Dictionary<string, int>();
			// The arrays are paired by position, so CharacterStatistics_Value needs at least as
			// many entries as the key array; a shorter one throws IndexOutOfRangeException, and
			// extra values are ignored.
			for (int i = 0; i < CharacterStatistics_Keys.Values.Length; i++) {
				// Add throws on a repeated or null key, and the (int) cast throws unless the
				// element is a boxed int; either exception stops OnEnter before any request is
				// sent. Example: keys [xp, level] with values [120, 3] build {xp: 120, level: 3}.
				CharacterStatistics.Add((CharacterStatistics_Keys.Values[i] as string), (int)CharacterStatistics_Value.Values[i]);
			}

			// An empty key array still sends a request, with an empty dictionary.
			var request = new UpdateCharacterStatisticsRequest { PlayFabId = playfabID.Value, CharacterId = characterID.Value, CharacterStatistics = CharacterStatistics };
			// The result carries nothing to copy back, so success only logs and finishes.
			PlayFabServerAPI.UpdateCharacterStatistics(request, (result) => {
				if (log) { Debug.Log("PVUELog - Updating Character Statistics was successful (Server)!"); }
				Finish();
			}, (errorCall) => {
				Debug.Log("PVUELog - There was an error Updating Character Statistics (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			}, null, null);
		}
	}
}
