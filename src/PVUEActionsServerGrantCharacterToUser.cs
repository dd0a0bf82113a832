/*
 * Creates a new character of a catalog type for a player through the PlayFab server API and
 * returns its id. OnEnter sends the player id, display name and type. On success the id the server
 * assigned is written to characterID and the action finishes. On failure the error text goes to
 * error and errorEvent is raised without finishing.
 */
namespace HutongGames.PlayMaker.Actions {
	using PlayFab;
	using PlayFab.ServerModels;
	using UnityEngine;
	using UnityEngine.Events;

	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Grants the specified character type to the user. CharacterIds are not globally unique; characterId must be evaluated with the parent PlayFabId to guarantee uniqueness.")]
	public class PVUEActionsServerGrantCharacterToUser : FsmStateAction {
		#region RequestProperties
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;
		[RequiredField]
		[Tooltip("Non-unique display name of the character being granted.")]
		public FsmString characterName;
		[RequiredField]
		[Tooltip("Catalog item identifier of the item in the user's inventory that corresponds to the character in the catalog to be created.")]
		public FsmString characterType;
		#endregion

		#region ResponseProperties
		[ActionSection("Response Properties")]
		[Tooltip("Unique identifier tagged to this character.")]
		public FsmString characterID;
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
			// All three inputs are marked required, so the inspector flags them when empty; their
			// values go into the request unchanged.
			var request = new GrantCharacterToUserRequest { PlayFabId = playfabID.Value, CharacterName = characterName.Value, CharacterType = characterType.Value };
			PlayFabServerAPI.GrantCharacterToUser(request, (result) => {
				// Written only on success. Keep it together with playfabID when passing it to the
				// character delete or statistics actions.
				characterID.Value = result.CharacterId;

				if (log) { Debug.Log("PVUELog - Granting Character To User was successful (Server)!"); }
				Finish();
			}, (errorCall) => {
				Debug.Log("PVUELog - There was an error Granting Character To User (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				// The state stays active after this event unless the event leads to a transition.
				Fsm.Event(errorEvent);
			}, null, null);
		}
	}
}
