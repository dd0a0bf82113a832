/*
 * Tells PlayFab matchmaking that a player has left a Game Server Instance, given the lobby and
 * player IDs read on entry. The asynchronous reply carries the player's state, which is written to
 * playerState as text before the action finishes. A failure instead logs, stores the error code
 * name and fires errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab;
using PlayFab.ServerModels;
using WeltaLin.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory ("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Informs the PlayFab match-making service that the user specified has left the Game Server Instance.")]
	public class PVUEActionsServerNotifyMatchmakerPlayerLeft : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique identifier of the Game Instance the user is leaving.")]
		public FsmString lobbyID;
		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;
		/// <summary>
		/// Filled on success with the reply's PlayerState, converted to text by ToString.
		/// </summary>
		[ActionSection("Response Properties")]
		[Tooltip ("Unique identifier of the lobby.")]
		public FsmString playerState;
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			NotifyMatchmakerPlayerLeftRequest request = new NotifyMatchmakerPlayerLeftRequest{LobbyId = lobbyID.Value, PlayFabId = playfabID.Value};
			PlayFabServerAPI.NotifyMatchmakerPlayerLeft(request,(result) => 
			{
				// Written before Finish, so the value is in place when the state moves on.
				playerState.Value = result.PlayerState.ToString();
				if (log) 
				{
					Debug.Log ("PVUELog - Notifying Matchmaker Player Left was successful!");
				}
				Finish();
			},(errorCall) => 
			{
				Debug.Log ("PVUELog - There was an error Notifying Matchmaker Player Left! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				Fsm.Event (errorEvent);
			});
		}
	}
}
