/*
 * Fetches leaderboard entries for one statistic, centred on a given character, through the PlayFab
 * server API and stores them as an array of wrapper objects. Reset gives maxResultsCount its
 * starting value, and OnEnter copies the inspector values into the request and sends it. Success
 * wraps each entry in order, replaces leaderBoard and finishes. Failure records the error text and
 * raises errorEvent without finishing.
 */
namespace HutongGames.PlayMaker.Actions {
	using WeltaLin.ServerModels;
	using PlayFab;
	using PlayFab.ServerModels;
	using UnityEngine;
	using UnityEngine.Events;
	using CharacterLeaderboardEntry = WeltaLin.ServerModels.CharacterLeaderboardEntry;

	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Retrieves a list of ranked characters for the given statistic, centered on the requested Character ID.")]
	public class PVUEActionsServerGetLeaderboardAroundCharacter : FsmStateAction {
		#region RequestProperties
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique identifier for the title-specific statistic for the leaderboard.")]
		public FsmString statisticName;
		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;
		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID for a specific character on which to center the leaderboard.")]
		public FsmString characterID;
		[Tooltip("Optional character type on which to filter the leaderboard entries.")]
		public FsmString characterType;
		[Tooltip("Maximum number of entries to retrieve. Default 10, maximum 100.")]
		public FsmInt maxResultsCount;
		#endregion

		#region ResponseProperties
		[ActionSection("Response Properties")]
		[UIHint(UIHint.Variable)]
		[Tooltip("Ordered list of leaderboard entries. (Read Only)")]
		[ArrayEditor(typeof(CharacterLeaderboardEntry), "", 0, 0, 65536)]
		public FsmArray leaderBoard;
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

		public override void Reset() {
			// Only this field gets a default: the int 10 converts implicitly to an FsmInt, so
			// resetting the action in the editor asks for 10 entries again.
			maxResultsCount = 10;
		}

		public override void OnEnter() {
			// Unlike the start-position leaderboard action, no start position is sent; the window
			// is placed by characterID and sized by maxResultsCount.
			var request = new GetLeaderboardAroundCharacterRequest {
				StatisticName = statisticName.Value, PlayFabId = playfabID.Value, CharacterId = characterID.Value, CharacterType = characterType.Value, MaxResultsCount = maxResultsCount.Value
			};
			PlayFabServerAPI.GetLeaderboardAroundCharacter(request, (result) => {
				// Sized by the count actually returned, not by maxResultsCount.
				CharacterLeaderboardEntry[] lbList = new CharacterLeaderboardEntry[result.Leaderboard.Count];
				for (int i = 0; i < result.Leaderboard.Count; i++) {
					// Each raw entry is placed in its own freshly created wrapper for the
					// wrapper-typed FsmArray.
					lbList[i] = CharacterLeaderboardEntry.CreateInstance<CharacterLeaderboardEntry>(); lbList[i].characterLeaderboardEntry = result.Leaderboard[i];
				}
				// Replaces any earlier contents of leaderBoard.
				leaderBoard.Values = lbList;
				if (log) { Debug.Log("PVUELog - Getting Leader Around Character was successful (Server)!"); }
				Finish();
			}, (errorCall) => {
				// Logged whatever the log flag says; Finish is not called on this path.
				Debug.Log("PVUELog - There was an error Getting Leader Around Character (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			}, null, null);
		}
	}
}
