/*
 * Fetches one player's inventory and currency data through the PlayFab server API and spreads it
 * across PlayMaker variables. OnEnter sends a request carrying only playfabID and returns. The
 * success callback echoes the player ID and wraps each item and each recharge-time entry in a
 * WeltaLin ScriptableObject for the FsmArray outputs. It also splits the currency and recharge
 * dictionaries into parallel key and value arrays. Only success calls Finish; a failure fills
 * error and fires errorEvent instead.
 */
using System;
using System.Linq;
using HutongGames.PlayMaker;
using System.Collections.Generic;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves the specified user's current inventory of virtual goods.")]

    public class PVUEActionsServerGetUserInventory : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;

        [ActionSection("Response Properties")]

        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed. (Read Only)")]
        public FsmString playfabIDResponse;

        [Tooltip("Array of inventory items belonging to the user. (Read Only)")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ServerModels.ItemInstance))]
        public FsmArray inventory;

        [Tooltip("Array of virtual currency balance(s) belonging to the user. Key (String) of Key-Value Pair. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray VirtualCurrency_Keys;

        [Tooltip("Array of virtual currency balance(s) belonging to the user. Value (Int) of Key-Value Pair. (Read Only)")]
        [ArrayEditor(VariableType.Int)]
        public FsmArray VirtualCurrency_Values;

        [Tooltip("Array of remaining times and timestamps for virtual currencies. Key (String) of Key-Value Pair. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray VirtualCurrencyRecharge_Keys;

        [Tooltip("Array of remaining times and timestamps for virtual currencies. Value (Virtual Currency Recharge Time) of Key-Value Pair. (Read Only)")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ServerModels.VirtualCurrencyRechargeTime))]
        public FsmArray VirtualCurrencyRecharge_Values;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// Only the player ID is sent; this request has no character or catalog filter.
        /// </summary>
        public override void OnEnter()
        {
            //RESOURCE: https://api.playfab.com/documentation/Server/method/GetUserInventory
            //LINK REFERENCE: https://api.playfab.com/documentation/server/method/GetUserInventory
            PlayFab.ServerModels.GetUserInventoryRequest theRequest = new PlayFab.ServerModels.GetUserInventoryRequest{
                PlayFabId = playfabID.Value
            };

            PlayFab.PlayFabServerAPI.GetUserInventory(theRequest, (PlayFab.ServerModels.GetUserInventoryResult result) =>
            {
                // Taken from the response, so it shows which player the server actually answered
                // for.
                playfabIDResponse.Value = result.PlayFabId;

                // One new wrapper per item, in server order. For example, 2 items produce a
                // 2-element array whose wrappers hold the PlayFab items at the same indices.
                WeltaLin.ServerModels.ItemInstance[] itemInstance = new WeltaLin.ServerModels.ItemInstance[result.Inventory.Count];
                for (int i = 0; i < result.Inventory.Count; i++)
                {
                    itemInstance[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.ServerModels.ItemInstance>();
                    itemInstance[i].itemInstance = result.Inventory[i];
                }
                inventory.Values = itemInstance;

                // Keys and Values of one Dictionary enumerate in the same order, so index i pairs
                // a currency code with its balance. For example, {GD: 50} gives keys [GD] and
                // values [50].
                List<string> myVCKeys = new List<string>(result.VirtualCurrency.Keys);
                List<int> myVCValues = new List<int>(result.VirtualCurrency.Values);

                // The recharge keys and values are paired in the same way: key i is the currency
                // whose recharge time is value i. A title with no recharging currencies gets no
                // map, which reads as an empty one.
                result.VirtualCurrencyRechargeTimes = result.VirtualCurrencyRechargeTimes ?? new Dictionary<string, PlayFab.ServerModels.VirtualCurrencyRechargeTime>();
                List<string> myVCRTKeys = new List<string>(result.VirtualCurrencyRechargeTimes.Keys);
                List<PlayFab.ServerModels.VirtualCurrencyRechargeTime> myVCRTValues = new List<PlayFab.ServerModels.VirtualCurrencyRechargeTime>(result.VirtualCurrencyRechargeTimes.Values);

                VirtualCurrency_Keys.Values = myVCKeys.ToArray();
                // Balances are stored as boxed ints in an object array of matching length. No
                // currencies gives an empty array.
                VirtualCurrency_Values.Values = new object[myVCValues.Count];
                for (int i = 0; i < myVCValues.Count; i++)
                {
                    VirtualCurrency_Values.Values[i] = Convert.ToInt32(myVCValues[i]);
                }

                VirtualCurrencyRecharge_Keys.Values = myVCRTKeys.ToArray();
                VirtualCurrencyRecharge_Values.Values = new object[myVCRTValues.Count];

                // Sized by the dictionary count, which equals the values list, so each recharge
                // entry is wrapped once, at the index of its key.
                WeltaLin.ServerModels.VirtualCurrencyRechargeTime[] virtualCurrencyRechargeTime = new WeltaLin.ServerModels.VirtualCurrencyRechargeTime[result.VirtualCurrencyRechargeTimes.Count];
                for (int i = 0; i < result.VirtualCurrencyRechargeTimes.Count; i++)
                {
                    virtualCurrencyRechargeTime[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.ServerModels.VirtualCurrencyRechargeTime>();
                    virtualCurrencyRechargeTime[i].virtualCurrencyRechargeTime = myVCRTValues[i];
                }
                // This replaces the empty object array assigned just above with the wrapper
                // objects.
                VirtualCurrencyRecharge_Values.Values = virtualCurrencyRechargeTime;

                if (log)
                    UnityEngine.Debug.Log("PVUELog - Getting User Inventory was successful (Server)!");

                // Finish runs only after every output has been written.
                Finish();

            }, (PlayFab.PlayFabError errorCall) =>
            {
                // This line is logged whether or not log is set; the error code text is then
                // stored and errorEvent is fired.
                UnityEngine.Debug.Log("PVUELog - There was an error Getting User Inventory (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }
            );
        }
    }
}
