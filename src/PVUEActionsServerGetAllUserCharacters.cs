/*
 * Fetches every character belonging to a player from the PlayFab server API and exposes them to
 * PlayMaker as an array of wrapper objects. OnEnter sends the request. On success each returned
 * character is wrapped, and the new array replaces the contents of characters before Finish runs.
 * On failure the error text goes to error and errorEvent is raised, leaving the state unfinished.
 */
namespace HutongGames.PlayMaker.Actions {
	using WeltaLin.ServerModels;
	using PlayFab;
	using PlayFab.ServerModels;
	using UnityEngine;
	using UnityEngine.Events;
	using CharacterResult = WeltaLin.ServerModels.CharacterResult;

	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Lists all of the characters that belong to a specific user. CharacterIds are not globally unique; characterId must be evaluated with the parent PlayFabId to guarantee uniqueness.")]
	public class PVUEActionsServerGetAllUserCharacters : FsmStateAction {
		#region RequestProperties
		[ActionSection("Request Properties")]
		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;
		#endregion

		#region ResponseProperties
		[ActionSection("Response Properties")]
		[UIHint(UIHint.Variable)]
		[Tooltip("The requested list of characters. (Read Only)")]
		[ArrayEditor(typeof(CharacterResult), "", 0, 0, 65536)]
		public FsmArray characters;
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
			var request = new ListUsersCharactersRequest { PlayFabId = playfabID.Value };
			PlayFabServerAPI.GetAllUsersCharacters(request, (result) => {
				// One slot per returned character, in the order received; a player with no
				// characters yields an empty array.
				CharacterResult[] characterList = new CharacterResult[result.Characters.Count];
				for (int i = 0; i < result.Characters.Count; i++) {
					// Each raw result goes into its own fresh instance made with CreateInstance,
					// because the FsmArray is declared to hold the wrapper type, not the raw
					// result.
					characterList[i] = CharacterResult.CreateInstance<CharacterResult>(); characterList[i].characterResult = result.Characters[i];
				}
				// Assigning Values replaces whatever the array held before, so earlier results are
				// dropped.
				characters.Values = characterList;

				if (log) { Debug.Log("PVUELog - Getting All User Characters was successful (Server)!"); }
				Finish();
			}, (errorCall) => {
				Debug.Log("PVUELog - There was an error Getting All User Characters (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			}, null, null);
		}
	}
}
