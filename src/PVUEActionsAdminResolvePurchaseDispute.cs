/*
 * Sends an admin request to PlayFab to settle a purchase dispute for one player's order, as a
 * PlayMaker state action. The player ID, order ID, reason and chosen outcome go into a
 * ResolvePurchaseDisputeRequest. On success, the returned purchase status string is stored in
 * purchaseStatus and the state finishes. On failure, the error text is stored and errorEvent
 * fires, leaving the state unfinished.
 */
using UnityEngine;
using System;
using PlayFab;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Attempts to resolve a dispute with the original order's payment provider.")]
	public class PVUEActionsAdminResolvePurchaseDispute : FsmStateAction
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
		[Tooltip("Enum for the desired purchase result state after notifying the payment provider. Valid values are Revoke, Reinstate and Manual. Manual will cause no change to the order state.")]
		public PlayFab.AdminModels.ResolutionOutcome outcome;
		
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
			var request = new PlayFab.AdminModels.ResolvePurchaseDisputeRequest()
			{
				PlayFabId = playfabID.Value,
				OrderId = orderID.Value,
				Reason = reason.Value,
				Outcome = outcome
			};
			PlayFabAdminAPI.ResolvePurchaseDispute(request, (result) =>
            {
				// The status string is copied as returned, with no conversion.
				purchaseStatus.Value = result.PurchaseStatus;
				if(log)
				{
					Debug.Log("PVUELog - Resolving Purchase Dispute was successful (Admin)!");
				}
				Finish();
			}, (errorCall) =>
            {
				// This logs whether or not log is on. The state moves on only if errorEvent leads
				// somewhere.
				Debug.Log("PVUELog - There was an error Resolving Purchase Dispute (Admin)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			});
		}
	}
}
