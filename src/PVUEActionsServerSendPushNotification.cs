/*
 * Sends a push notification to one player through the PlayFab server API, taking recipient,
 * message and subject from FSM variables at state entry. Nothing from the reply is stored: success
 * only logs when log is set and calls Finish, while failure stores the error text and sends
 * errorEvent.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[TooltipAttribute("Sends an iOS/Android Push Notification to a specific user, if that user's device has been configured for Push Notifications in PlayFab. If a user has linked both Android and iOS devices, both will be notified.")]
	public class PVUEActionsServerSendPushNotification : FsmStateAction
	{
		[ActionSectionAttribute("Request Properties")]
		[RequiredField]
		[TooltipAttribute("PlayFabId of the recipient of the push notification.")]
		public FsmString recepient;

		[RequiredField]
		[TooltipAttribute("Text of message to send.")]
		public FsmString message;

		/// <summary>
		/// Not required; whatever value it holds is passed to the request unchanged.
		/// </summary>
		[TooltipAttribute("Subject of message to send (may not be displayed in all platforms.")]
		public FsmString subject;

		[ActionSectionAttribute("Miscellaneous Properties")]
		[TooltipAttribute("Gets the error string fired.")]
		public FsmString error;

		[TooltipAttribute("Turn on the provide the debug info.")]
		public bool log;

		[TooltipAttribute("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			// All three values are read once here; later changes do not affect a request already
			// sent.
			SendPushNotificationRequest request = new SendPushNotificationRequest { Recipient = recepient.Value, Message = message.Value, Subject = subject.Value };

			PlayFabServerAPI.SendPushNotification(request, result =>
				{
					if(log) // Debug Info
					{
						Debug.Log("PVUELog - Sending Push Notification was successful!");
					}

					// Runs only after the service replies with success, not when the request is
					// sent.
					Finish();
				},
				errorCall =>
				{
					Debug.Log("PVUELog - There was an error Sending Push Notification! The error is: \'" + errorCall.Error + "\'!");
					// Only the text of the Error member is kept.
					error.Value = errorCall.Error.ToString();
					Fsm.Event(errorEvent);
				});
		}
	}
}
