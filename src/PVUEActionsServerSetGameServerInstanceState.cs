/*
 * Sets the state of one Game Server Instance on PlayFab. The lobby ID and a GameInstanceState
 * chosen in the inspector are sent asynchronously on entry. On success the action optionally logs
 * and finishes. On failure it logs, records the error code name and fires errorEvent.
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
	[Tooltip("Sets the state of the indicated Game Server Instance.")]
	public class PVUEActionsServerSetGameServerInstanceState : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique identifier of the Game Instance to be updated.")]
		public FsmString lobbyID;
		/// <summary>
		/// A plain SDK enum field, so it is fixed per action in the inspector and cannot come from
		/// an FSM variable.
		/// </summary>
		[RequiredField]
		[Tooltip("State to set for the specified game server instance.")]
		public GameInstanceState state;
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			// The enum is copied into the request as it stands at entry.
			SetGameServerInstanceStateRequest request = new SetGameServerInstanceStateRequest{LobbyId = lobbyID.Value, State = state};
			PlayFabServerAPI.SetGameServerInstanceState(request,(result) => 
			{
				if (log) 
				{
					Debug.Log ("PVUELog - Setting Game Server Instance State was successful (Server)!");
				}
				Finish();
			},(errorCall) => 
			{
				Debug.Log ("PVUELog - There was an error Setting Game Server Instance State (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				Fsm.Event (errorEvent);
			});
		}
	}
}
