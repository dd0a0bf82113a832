/*
 * Validates a matchmaker ticket for a Game Server Instance and exposes the result to the FSM. On
 * entry the ticket and lobby ID are sent asynchronously. On success the action stores the validity
 * flag, wraps the returned user account info in a fresh object for userInfo, optionally logs and
 * finishes. On failure it logs, records the error code name and fires errorEvent.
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
	[Tooltip("Validates a Game Server session ticket and returns details about the user.")]
	public class PVUEActionsServerRedeemMatchmakerTicket : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Server authorization ticket passed back from a call to Matchmake or StartGame..")]
		public FsmString ticket;
		[RequiredField]
		[Tooltip("Unique identifier of the Game Server Instance that is asking for validation of the authorization ticket.")]
		public FsmString lobbyID;
		[ActionSection("Response Properties")]
		[Tooltip ("Boolean indicating whether the ticket was validated by the PlayFab service.")]
		public FsmBool ticketIsValid;
		/// <summary>
		/// Holds a wrapper object rather than the SDK type, since an FsmObject stores Unity
		/// objects.
		/// </summary>
		[Tooltip ("User account information for the user validated.")]
		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(WeltaLin.ServerModels.UserAccountInfo))]
		public FsmObject userInfo;
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			RedeemMatchmakerTicketRequest request = new RedeemMatchmakerTicketRequest{Ticket = ticket.Value, LobbyId = lobbyID.Value};
			PlayFabServerAPI.RedeemMatchmakerTicket(request,(result) => 
			{
				ticketIsValid.Value = result.TicketIsValid;
				// A new ScriptableObject is created on every successful call and replaces the
				// previous one in userInfo. The wrapper holds whatever UserInfo the reply carries,
				// null included.
				WeltaLin.ServerModels.UserAccountInfo tempData = ScriptableObject.CreateInstance<WeltaLin.ServerModels.UserAccountInfo>();
				tempData.userAccountInfo = result.UserInfo;
				userInfo.Value = tempData;

				if (log) 
				{
					Debug.Log ("PVUELog - Redeeming Matchmaker Ticket was successful!");
				}
				Finish();
			},(errorCall) => 
			{
				Debug.Log ("PVUELog - There was an error Redeeming Matchmaker Ticket! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				Fsm.Event (errorEvent);
			});
		}
	}
}
