/*
 * Reads a page of the character leaderboard for one statistic from the PlayFab server API and
 * stores it as an array of wrapper objects. OnEnter copies all five inspector values into the
 * request and sends it. The success callback wraps each entry, replaces leaderBoard and finishes.
 * The error callback records the error text and raises errorEvent without finishing, so the FSM
 * must leave through that event.
 */
namespace HutongGames.PlayMaker.Actions {
	using WeltaLin.ServerModels;
	using PlayFab;
	using PlayFab.ServerModels;
	using UnityEngine;
	using UnityEngine.Events;
	using CharacterLeaderboardEntry = WeltaLin.ServerModels.CharacterLeaderboardEntry;

	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Retrieves a list of ranked characters for the given statistic, starting from the indicated point in the leaderboard.")]
	public class PVUEActionsServerGetCharacterLeaderboard : FsmStateAction {
		#region RequestProperties
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
		public FsmString characterID;
		[RequiredField]
		[Tooltip("Unique identifier for the title-specific statistic for the leaderboard.")]
		public FsmString statisticName;
		[RequiredField]
		[Tooltip("First entry in the leaderboard to be retrieved.")]
		public FsmInt startPosition;
		[Tooltip("Maximum number of entries to retrieve. Default 10, maximum 100.")]
		public FsmInt maxResultsCount;
		[Tooltip("Optional character type on which to filter the leaderboard entries.")]
		public FsmString characterType;
		#endregion

		#region ResponseProperties
		[ActionSection("Response Properties")]
		[UIHint(UIHint.Variable)]
		[Tooltip("PlayFab unique identifier of the user for this leaderboard entry. (Read Only)")]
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

		public override void OnEnter() {
			// Every value is sent unchanged; nothing here applies the default or the upper limit
			// named in maxResultsCount's tooltip, and an empty characterType is passed as is.
			var request = new GetCharacterLeaderboardRequest {
				CharacterId = characterID.Value, StatisticName = statisticName.Value, StartPosition = startPosition.Value, MaxResultsCount = maxResultsCount.Value, CharacterType = characterType.Value
			};
			PlayFabServerAPI.GetCharacterLeaderboard(request, (result) => {
				// The array is sized by the number of entries actually returned. For example,
				// asking from startPosition 20 for 10 entries gives one wrapper per entry
				// received, in the order received.
				CharacterLeaderboardEntry[] lbList = new CharacterLeaderboardEntry[result.Leaderboard.Count];
				for (int i = 0; i < result.Leaderboard.Count; i++) {
					// Each raw entry gets its own newly created wrapper so it can live in an
					// FsmArray declared with the wrapper type.
					lbList[i] = CharacterLeaderboardEntry.CreateInstance<CharacterLeaderboardEntry>(); lbList[i].characterLeaderboardEntry = result.Leaderboard[i];
				}
				leaderBoard.Values = lbList;

				if (log) { Debug.Log("PVUELog - Getting Character Leaderboard was successful (Server)!"); }
				Finish();
			}, (errorCall) => {
				// Logged whatever the log flag says; the state then waits on errorEvent.
				Debug.Log("PVUELog - There was an error Getting Character Leaderboard (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			}, null, null);
		}
	}
}
