/*
 * Refreshes the heartbeat of one Game Server Instance, identified by the lobby ID read on entry.
 * The asynchronous request has no result data to keep. On success the action optionally logs and
 * finishes. On failure it logs, stores the error code name and fires errorEvent so the FSM can
 * react.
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
	[Tooltip("Set the state of the indicated Game Server Instance. Also update the heartbeat for the instance.")]
	public class PVUEActionsServerRefreshGameServerInstanceHeartbeat : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique identifier of the Game Server Instance for which the heartbeat is updated.")]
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
			RefreshGameServerInstanceHeartbeatRequest request = new RefreshGameServerInstanceHeartbeatRequest{LobbyId = lobbyID.Value};
			PlayFabServerAPI.RefreshGameServerInstanceHeartbeat(request,(result) => 
			{
				if (log) 
				{
					Debug.Log ("PVUELog - Refreshing Game Server Instance Heartbeat was successful (Server)!");
				}
				// Each entry sends exactly one refresh; another refresh needs the state to be
				// entered again.
				Finish();
			},(errorCall) => 
			{
				// Logged even when log is off, so failures always reach the console.
				Debug.Log ("PVUELog - There was an error Refreshing Game Server Instance Heartbeat (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				Fsm.Event (errorEvent);
			});
		}
	}
}
