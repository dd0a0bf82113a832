/*
 * Adds an amount of virtual currency to one character's balance through the PlayFab server API, as
 * a PlayMaker state action. When the state is entered, OnEnter copies four FSM variables into an
 * AddCharacterVirtualCurrencyRequest and sends it. The call is asynchronous, so OnEnter returns at
 * once and the state stays active until a callback runs. On success, the currency name and new
 * balance are written back to FSM variables and the action finishes. On failure, the error text is
 * stored and errorEvent is sent.
 */
using System;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip ("Increments the character's balance of the specified virtual currency by the stated amount.")]
	public class PVUEActionsServerAddCharacterVirtualCurrency : FsmStateAction 
	{
        /// <summary>
        /// Fields under this section are read once, when the state is entered, to fill the request.
        /// </summary>
        [ActionSection ("Request Properties")]
		[RequiredField]
		[Tooltip ("PlayFab unique identifier of the user whose virtual currency balance is to be increased.")]
		public FsmString playfabID;
		[RequiredField]
		[Tooltip ("Unique PlayFab assigned ID for a specific character owned by a user.")]
		public FsmString characterID;
		[RequiredField]
		[Tooltip ("Name of the virtual currency which is to be incremented.")]
		public FsmString virtualCurrency;
		[RequiredField]
		[Tooltip ("Amount to be added to the user balance of the specified virtual currency. Maximum VC balance is Int32 (2,147,483,647). Any increase over this value will be discarded.")]
		public FsmInt amount;

        /// <summary>
        /// These variables are written only by the success callback, so they keep their old values
        /// after a failed call.
        /// </summary>
        [ActionSection("Response Properties")]
        [Tooltip("Name of the virtual currency which was modified. (Read Only)")]
        public FsmString virtualCurrencyModified;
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
            // Values are read here, at state entry, so later changes to the FSM variables do not
            // affect a request already sent.
            AddCharacterVirtualCurrencyRequest request = new AddCharacterVirtualCurrencyRequest {
                PlayFabId = playfabID.Value,
                CharacterId = characterID.Value,
                VirtualCurrency = virtualCurrency.Value,
                Amount = amount.Value
            };
           
            PlayFabServerAPI.AddCharacterVirtualCurrency(request, result => 
            {
                virtualCurrencyModified.Value = result.VirtualCurrency;
                // Balance is the server-reported total after the increase, not the amount that was
                // added.
                balance.Value = result.Balance;
                if (log == true)
                {
                    UnityEngine.Debug.Log ("PVUELog - Adding Character Virtual Currency was successful (Server)!");
                }
                // Finish lets the FSM leave this state, and it is reached only on success.
                Finish();
            }, errorCall => 
            {
                // This error log is written whether or not log is set.
                UnityEngine.Debug.Log ("PVUELog - There was an error Adding Character Virtual Currency (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // Finish is not called on this path, so the state moves on only through the
                // transition errorEvent leads to.
                Fsm.Event(errorEvent);
            });
		}
	}
}
