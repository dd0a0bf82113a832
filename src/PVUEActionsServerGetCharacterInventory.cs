/*
 * Fetches one character's inventory and currency data through the PlayFab server API and spreads
 * it across PlayMaker variables. OnEnter sends the request and returns. The success callback
 * echoes the player and character IDs and wraps each inventory item and each recharge-time entry
 * in a WeltaLin ScriptableObject, so that FsmArray can hold them. It also splits the currency and
 * recharge dictionaries into parallel key and value arrays. Only success calls Finish; an error
 * fills error and fires errorEvent instead.
 */
using System;
using System.Linq;
using HutongGames.PlayMaker;
using System.Collections.Generic;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves the specified character's current inventory of virtual goods.")]

    public class PVUEActionsServerGetCharacterInventory : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;

        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;

        [Tooltip("Used to limit results to only those from a specific catalog version.")]
        public FsmString catalogVersion;

        [ActionSection("Response Properties")]

        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed. (Read Only)")]
        public FsmString playfabIDResponse;

        [Tooltip("Unique identifier of the character for this inventory. (Read Only)")]
        public FsmString characterIDResponse;

        [Tooltip("Array of inventory items belonging to the character. (Read Only)")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ServerModels.ItemInstance))]
        public FsmArray inventory;

        [Tooltip("Array of virtual currency balance(s) belonging to the character. Key of Key-Value Pair. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray VirtualCurrency_Keys;

        [Tooltip("Array of virtual currency balance(s) belonging to the character. Value of Key-Value Pair. (Read Only)")]
        [ArrayEditor(VariableType.Int)]
        public FsmArray VirtualCurrency_Values;

        [Tooltip("Array of remaining times and timestamps for virtual currencies. Key of Key-Value Pair. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray VirtualCurrencyRecharge_Keys;

        [Tooltip("Array of remaining times and timestamps for virtual currencies. Value of Key-Value Pair. (Read Only)")]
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
        /// The request is built from variable values read at entry. catalogVersion is optional and
        /// is passed through even when unset.
        /// </summary>
        public override void OnEnter()
        {
            //RESOURCE: https://api.playfab.com/documentation/Server/method/GetCharacterInventory
            //LINK REFERENCE: https://api.playfab.com/documentation/server/method/GetCharacterInventory
            PlayFab.ServerModels.GetCharacterInventoryRequest theRequest = new PlayFab.ServerModels.GetCharacterInventoryRequest{
                PlayFabId = playfabID.Value,
                CharacterId = characterID.Value,
                CatalogVersion = catalogVersion.Value
            };

            PlayFab.PlayFabServerAPI.GetCharacterInventory(theRequest, (PlayFab.ServerModels.GetCharacterInventoryResult result) =>
            {
                // These are taken from the response, not copied from the inputs, so they show
                // which player and character the server answered for.
                playfabIDResponse.Value = result.PlayFabId;
                characterIDResponse.Value = result.CharacterId;

                // One wrapper per item, in the order the server returned them. For example, an
                // inventory of 3 items yields an array of 3 newly created ScriptableObjects, each
                // holding the PlayFab item at the same index. New instances are created on every
                // successful call.
                WeltaLin.ServerModels.ItemInstance[] itemInstance = new WeltaLin.ServerModels.ItemInstance[result.Inventory.Count];
                for (int i = 0; i < result.Inventory.Count; i++)
                {
                    itemInstance[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.ServerModels.ItemInstance>();
                    itemInstance[i].itemInstance = result.Inventory[i];
                }
                // Assigning Values installs a new array, so the item count always matches the
                // latest response.
                inventory.Values = itemInstance;

                // A Dictionary's Keys and Values enumerate in the same order, so index i in both
                // lists belongs to the same currency. For example, balances {GD: 50, SL: 7} become
                // keys [GD, SL] and values [50, 7]. That order is whatever the dictionary yields;
                // it is not sorted.
                List<string> myVCKeys = new List<string>(result.VirtualCurrency.Keys);
                List<int> myVCValues = new List<int>(result.VirtualCurrency.Values);

                // Same pairing rule for recharge times. For example, key i is a currency code, and
                // value i is that currency's recharge time. A title with no recharging currencies
                // gets no map, which reads as an empty one.
                result.VirtualCurrencyRechargeTimes = result.VirtualCurrencyRechargeTimes ?? new Dictionary<string, PlayFab.ServerModels.VirtualCurrencyRechargeTime>();
                List<string> myVCRTKeys = new List<string>(result.VirtualCurrencyRechargeTimes.Keys);
                List<PlayFab.ServerModels.VirtualCurrencyRechargeTime> myVCRTValues = new List<PlayFab.ServerModels.VirtualCurrencyRechargeTime>(result.VirtualCurrencyRechargeTimes.Values);

                VirtualCurrency_Keys.Values = myVCKeys.ToArray();
                // Balances are stored as boxed ints in a plain object array sized to the currency
                // count. A character with no currencies gets an empty array.
                VirtualCurrency_Values.Values = new object[myVCValues.Count];
                for (int i = 0; i < myVCValues.Count; i++)
                {
                    VirtualCurrency_Values.Values[i] = Convert.ToInt32(myVCValues[i]);
                }

                VirtualCurrencyRecharge_Keys.Values = myVCRTKeys.ToArray();
                VirtualCurrencyRecharge_Values.Values = new object[myVCRTValues.Count];

                // The loop bound is the dictionary's count, which equals the list's count, so each
                // recharge entry is wrapped exactly once, at the index of its key.
                WeltaLin.ServerModels.VirtualCurrencyRechargeTime[] virtualCurrencyRechargeTime = new WeltaLin.ServerModels.VirtualCurrencyRechargeTime[result.VirtualCurrencyRechargeTimes.Count];
                for (int i = 0; i < result.VirtualCurrencyRechargeTimes.Count; i++)
                {
                    virtualCurrencyRechargeTime[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.ServerModels.VirtualCurrencyRechargeTime>();
                    virtualCurrencyRechargeTime[i].virtualCurrencyRechargeTime = myVCRTValues[i];
                }
                // This wrapper array replaces the empty object array set just above, so the
                // FsmArray ends up holding WeltaLin objects rather than raw PlayFab values.
                VirtualCurrencyRecharge_Values.Values = virtualCurrencyRechargeTime;

                if (log)
                    UnityEngine.Debug.Log("PVUELog - Getting Character Inventory was successful (Server)!");

                // Finish comes only after every output variable has been written.
                Finish();

            }, (PlayFab.PlayFabError errorCall) =>
            {
                // This line is logged whether or not log is set; only the success message respects
                // the flag.
                UnityEngine.Debug.Log("PVUELog - There was an error getting the Character's Inventory (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }
            );
        }
    }
}
