/*
 * Sends an admin refund request for one player's order through PlayFab, as a PlayMaker state
 * action. The player ID, order ID and reason go into a RefundPurchaseRequest unchanged. On
 * success, the returned purchase status string is written to purchaseStatus and the state
 * finishes. On error, the error text is stored and errorEvent fires without finishing.
 */
using UnityEngine;
using PlayFab;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Attempts to process an order refund through the original real money payment provider.")]
	public class PVUEActionsAdminRefundPurchase : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;
		[RequiredField]
		[Tooltip("Unique order ID for the purchase in question.")]
		public FsmString orderID;
		[Tooltip("Reason for refund. In the case of Facebook this must match one of their refund or dispute resolution enums (See: developers.facebook.com/docs/payments/implementation-guide/handling-disputes-refunds)")]
		public FsmString reason;
		
		[ActionSection("Response Properties")]
		[Tooltip("The order's updated purchase status. (Read Only)")]
		public FsmString purchaseStatus;
		
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter()
		{
			var request = new PlayFab.AdminModels.RefundPurchaseRequest()
			{
				PlayFabId = playfabID.Value,
				OrderId = orderID.Value,
				Reason = reason.Value
			};
			PlayFabAdminAPI.RefundPurchase(request, (result) =>
            {
				// This holds the status string exactly as the API returned it, with no mapping.
				purchaseStatus.Value = result.PurchaseStatus;
				if(log)
				{
					Debug.Log("PVUELog - Refunding Purchase was successful (Admin)!");
				}
				Finish();
			}, (errorCall) =>
            {
				// The failure is always logged, whatever log is set to. Because Finish is not
				// called, the state can only move on through errorEvent.
				Debug.Log("PVUELog - There was an error Refunding Purchase (Admin)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			});
		}
	}
}
