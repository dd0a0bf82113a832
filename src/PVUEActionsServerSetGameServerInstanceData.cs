/*
 * Sets the custom data string of one Game Server Instance. On entry the lobby ID and data are sent
 * in one asynchronous request. On success the action optionally logs and finishes. On failure it
 * logs, stores the error code name and fires errorEvent.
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
	[Tooltip("Sets the custom data of the indicated Game Server Instance.")]
	public class PVUEActionsServerSetGameServerInstanceData : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique identifier of the Game Instance to be updated.")]
		public FsmString lobbyID;
		/// <summary>
		/// Passed unchanged as one string in GameServerData; any structure inside it is up to the
		/// caller.
		/// </summary>
		[RequiredField]
		[Tooltip("Custom data to set for the specified game server instance.")]
		public FsmString gameServerData;
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			SetGameServerInstanceDataRequest request = new SetGameServerInstanceDataRequest{LobbyId = lobbyID.Value, GameServerData = gameServerData.Value};
			PlayFabServerAPI.SetGameServerInstanceData(request,(result) => 
			{
				if (log) 
				{
					Debug.Log ("PVUELog - Setting Game Server Instance Data was successful (Server)!");
				}
				Finish();
			},(errorCall) => 
			{
				// Logged regardless of log, and the action is left unfinished so errorEvent
				// decides the next state.
				Debug.Log ("PVUELog - There was an error Setting Game Server Instance Data (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				Fsm.Event (errorEvent);
			});
		}
	}
}
