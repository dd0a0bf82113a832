/*
 * Adds an amount of virtual currency to a user's balance through the PlayFab server API, as a
 * PlayMaker state action. OnEnter builds an AddUserVirtualCurrencyRequest from three FSM variables
 * and sends it without waiting. The success callback copies the user ID, currency name, change and
 * resulting balance from the reply into FSM variables, then finishes the action. The error
 * callback logs the error, stores its text in error and sends errorEvent instead.
 */
using System;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip ("Increments the specified virtual currency by the stated amount.")]
	public class PVUEActionsServerAddUserVirtualCurrency : FsmStateAction 
	{
        [ActionSection ("Request Properties")]
		[RequiredField]
		[Tooltip ("PlayFab unique identifier of the user whose virtual currency balance is to be increased.")]
		public FsmString playfabID;
		[RequiredField]
		[Tooltip ("Name of the virtual currency which is to be incremented.")]
		public FsmString virtualCurrency;
		[RequiredField]
		[Tooltip ("Amount to be added to the user balance of the specified virtual currency. Maximum VC balance is Int32 (2,147,483,647). Any increase over this value will be discarded.")]
		public FsmInt amount;

        /// <summary>
        /// These four variables are filled only by the success callback, so they are stale or unset
        /// after a failed call.
        /// </summary>
        [ActionSection("Response Properties")]
        [Tooltip("User currency was subtracted from. (Read Only)")]
        public FsmString thePlayfabID;
        [Tooltip("Name of the virtual currency which was modified. (Read Only)")]
        public FsmString virtualCurrencyModified;
        [Tooltip("Amount added or subtracted from the user's virtual currency. Maximum VC balance is Int32 (2,147,483,647). Any increase over this value will be discarded. (Read Only)")]
        public FsmInt balanceChange;
        [Tooltip("Balance of the virtual currency after modification. (Read Only)")]
        public FsmInt balance;

        [ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
            // The request is built from variable values as they are at state entry, and later
            // edits are not picked up.
            AddUserVirtualCurrencyRequest request = new AddUserVirtualCurrencyRequest {
                PlayFabId = playfabID.Value,
                VirtualCurrency = virtualCurrency.Value,
                Amount = amount.Value
            };
           
            PlayFabServerAPI.AddUserVirtualCurrency(request, result => 
            {
                // The reply's PlayFab ID is copied out as returned, so it can be checked against
                // the ID that was sent.
                thePlayfabID.Value = result.PlayFabId;
                virtualCurrencyModified.Value = result.VirtualCurrency;
                // BalanceChange is the change the server applied. The new total goes into balance
                // on the next line.
                balanceChange.Value = result.BalanceChange;
                balance.Value = result.Balance;
                if (log == true)
                {
                    UnityEngine.Debug.Log ("PVUELog - Adding User Virtual Currency was successful (Server)!");
                }
                // Finish is reached only when the call succeeds.
                Finish();
            }, errorCall => 
            {
                // The error is logged every time, independent of the log flag.
                UnityEngine.Debug.Log ("PVUELog - There was an error Adding User Virtual Currency (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // Finish is not called here, so leaving the state depends on the transition
                // attached to errorEvent.
                Fsm.Event(errorEvent);
            });
		}
	}
}
