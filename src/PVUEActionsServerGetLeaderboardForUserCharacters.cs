/*
 * Lists a player's characters ranked on one statistic through the PlayFab server API and stores
 * them as an array of wrapper objects. OnEnter sends the statistic name, player id and result
 * limit. The success callback wraps each entry in the order received, replaces leaderBoard and
 * finishes. The error callback records the error text and raises errorEvent, leaving the state
 * unfinished.
 */
namespace HutongGames.PlayMaker.Actions {
	using WeltaLin.ServerModels;
	using PlayFab;
	using PlayFab.ServerModels;
	using UnityEngine;
	using UnityEngine.Events;
	using CharacterLeaderboardEntry = WeltaLin.ServerModels.CharacterLeaderboardEntry;

	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Retrieves a list of all of the user's characters for the given statistic.")]
	public class PVUEActionsServerGetLeaderboardForUserCharacters : FsmStateAction {
		#region RequestProperties
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique identifier for the title-specific statistic for the leaderboard.")]
		public FsmString statisticName;
		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;
		[RequiredField]
		[Tooltip("Maximum number of entries to retrieve.")]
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

		public override void OnEnter() {
			// Only the statistic, the player and the count limit are sent; there is no character
			// type filter and no start position.
			var request = new GetLeaderboardForUsersCharactersRequest {
				StatisticName = statisticName.Value, PlayFabId = playfabID.Value, MaxResultsCount = maxResultsCount.Value
			};
			PlayFabServerAPI.GetLeaderboardForUserCharacters(request, (result) => {
				// With a player owning three ranked characters and maxResultsCount 10, the array
				// holds one slot for each entry returned, not 10.
				CharacterLeaderboardEntry[] lbList = new CharacterLeaderboardEntry[result.Leaderboard.Count];
				for (int i = 0; i < result.Leaderboard.Count; i++) {
					// Each entry is wrapped in a fresh instance because the output array is
					// declared with the wrapper type.
					lbList[i] = CharacterLeaderboardEntry.CreateInstance<CharacterLeaderboardEntry>(); lbList[i].characterLeaderboardEntry = result.Leaderboard[i];
				}
				// Assigning Values discards the previous contents of leaderBoard.
				leaderBoard.Values = lbList;
				if (log) { Debug.Log("PVUELog - Getting Leader For User Characters was successful (Server)!"); }
				Finish();
			}, (errorCall) => {
				Debug.Log("PVUELog - There was an error Getting Leader For User Characters (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			}, null, null);
		}
	}
}
