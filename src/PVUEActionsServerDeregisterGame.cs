/*
 * Removes a Game Server Instance from PlayFab matchmaking, using the lobby ID read when the state
 * is entered. The request goes out asynchronously. On success the action logs only when log is set
 * and then finishes. On failure it logs regardless, writes the error code name to error and sends
 * errorEvent without finishing.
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
	[Tooltip("Inform the matchmaker that a Game Server Instance is removed.")]
	public class PVUEActionsServerDeregisterGame : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique identifier for the Game Server Instance that is being deregistered.")]
		public FsmString lobbyID;
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			DeregisterGameRequest request = new DeregisterGameRequest{LobbyId = lobbyID.Value};
			PlayFabServerAPI.DeregisterGame(request,(result) => 
			{
				if (log) 
				{
					Debug.Log ("PVUELog - Deregistering Game was successful (Server)!");
				}
				// Finish lets the owning state take its finished transition once the server
				// confirms the removal.
				Finish();
			},(errorCall) => 
			{
				Debug.Log ("PVUELog - There was an error Deregistering Game (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				Fsm.Event (errorEvent);
			});
		}
	}
}
