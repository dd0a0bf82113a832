/*
 * Deletes one character from a player's account through the PlayFab server API as a PlayMaker
 * state action. OnEnter builds the request from the inspector fields and sends it, and the action
 * keeps running until one of the two callbacks fires. Success calls Finish. Failure writes the
 * error text into error and raises errorEvent without finishing.
 */
namespace HutongGames.PlayMaker.Actions {
	using PlayFab;
	using PlayFab.ServerModels;
	using UnityEngine;
	using UnityEngine.Events;

	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Grants the specified character type to the user. CharacterIds are not globally unique; characterId must be evaluated with the parent PlayFabId to guarantee uniqueness.")]
	public class PVUEActionsServerDeleteCharacterFromUser : FsmStateAction {
		#region RequestProperties
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;
		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
		public FsmString characterID;
		[RequiredField]
		[Tooltip("If true, the character's inventory will be transferred up to the owning user; otherwise, this request will purge those items..")]
		public bool saveCharacterInventory;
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
			var request = new DeleteCharacterFromUserRequest { PlayFabId = playfabID.Value, CharacterId = characterID.Value, SaveCharacterInventory = saveCharacterInventory };
			// The call is asynchronous: OnEnter returns at once and the state ends only from a
			// callback. The trailing nulls pass no custom data and no extra headers.
			PlayFabServerAPI.DeleteCharacterFromUser(request, (result) => {
				if (log) { Debug.Log("PVUELog - Deleting Character From User was successful (Server)!"); }
				Finish();
			}, (errorCall) => {
				// Logged whatever the log flag says, so failures always reach the console.
				Debug.Log("PVUELog - There was an error Deleting Character From User (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				// Finish is not called here, so the state stays active unless errorEvent leads to
				// a transition.
				Fsm.Event(errorEvent);
			}, null, null);
		}
	}
}
