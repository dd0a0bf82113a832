/*
 * A PlayMaker state action that sends a client's session ticket to the PlayFab server API for
 * validation when its state is entered. On success it logs only if log is set and then finishes;
 * none of the returned user details are copied into FSM variables. On failure it logs, stores the
 * error code's name in error and fires errorEvent without calling Finish.
 */
using UnityEngine;

using PlayFab;
using PlayFab.ServerModels;

using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Validated a client's session ticket, and if successful, returns details for that user.")]
	public class PVUEActionsServerAuthenticateSessionTicket : FsmStateAction
	{
		[ActionSection ("Request Properties")]

		[Tooltip("Session ticket as issued by a PlayFab client login API..")]
		[RequiredField]
		public FsmString sessionTicket;

		[ActionSection ("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{

			AuthenticateSessionTicketRequest request = new AuthenticateSessionTicketRequest {
				SessionTicket = sessionTicket.Value,
			};
			PlayFabServerAPI.AuthenticateSessionTicket (request,
				(result) => {

					if(log) {Debug.Log ("PVUELog - Authenticating Session Ticket was successful!");}
					Finish ();
				},
				(errorCall) => {
					// The failure path logs whether or not log is set, while the success path logs
					// only when log is set.
					Debug.Log ("PVUELog - There was an error Authenticating Session Ticket! The error is: '" + errorCall.Error + "'!");
					error.Value = errorCall.Error.ToString ();
					Fsm.Event (errorEvent);
				});
		}
	}
}
