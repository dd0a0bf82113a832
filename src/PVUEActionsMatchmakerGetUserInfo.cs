/*
 * Fetches a user's details from PlayFab's matchmaker UserInfo call and spreads the response over
 * PlayMaker variables. Scalar fields are copied directly, with IsDeveloper turned into text. Each
 * inventory item and each recharge time is wrapped in a new ScriptableObject so it can sit in an
 * FsmArray. Each dictionary is split into two parallel arrays where index i of the keys array
 * belongs to index i of the values array. Finish runs only after every output is written; an error
 * fills error and fires errorEvent instead.
 */
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.MatchmakerModels;
using UnityEngine;
namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// P-VUE - PlayFab Visual Unity Extensions
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Matchmaker")]
    [Tooltip("Retrieves the relevant details for a specified user, which the external match-making service can then use to compute effective matches.")]
    public class PVUEActionsMatchmakerGetUserInfo : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("PlayFab unique identifier of the user whose information is being requested.")]
        public FsmString playfabID;

        [RequiredField]
        [Tooltip("Minimum catalog version for which data is requested (filters the results to only contain inventory items which have a catalog version of this or higher).")]
        public FsmInt minCatalogVersion;

        [ActionSection("Response Properties")]

        [Tooltip("PlayFab unique identifier of the user whose information was requested. (Read Only)")]
        public FsmString playfabIDResponse;

        [Tooltip("PlayFab unique user name. (Read Only)")]
        public FsmString userName;

        [Tooltip("Title specific display name, if set. (Read Only)")]
        public FsmString titleDisplayName;

        /// <summary>
        /// Holds the ItemInstance wrapper objects built in the success callback, one per inventory
        /// entry.
        /// </summary>
        [UIHint(UIHint.Variable)]
        [Tooltip("Array of inventory items belonging to the user.")]
        [ArrayEditor(typeof(WeltaLin.MatchmakerModels.ItemInstance))]
        public FsmArray inventory;

        /// <summary>
        /// Parallel to VirtualCurrency_Values: the balance for the currency at index i is at index
        /// i there.
        /// </summary>
        [Tooltip("Array of virtual currency balance(s) belonging to the user. Key of Key-Value Pair. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray VirtualCurrency_Keys;

        [Tooltip("Array of virtual currency balance(s) belonging to the user. Value of Key-Value Pair. (Read Only)")]
        [ArrayEditor(VariableType.Int)]
        public FsmArray VirtualCurrency_Values;

        /// <summary>
        /// Parallel to VirtualCurrencyRecharge_Values in the same way; both end up empty when the
        /// response has no recharge times.
        /// </summary>
        [Tooltip("Array of remaining times and timestamps for virtual currencies. Key of Key-Value Pair. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray VirtualCurrencyRecharge_Keys;

        [Tooltip("Array of remaining times and timestamps for virtual currencies. Value of Key-Value Pair. (Read Only)")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.MatchmakerModels.VirtualCurrencyRechargeTime))]
        public FsmArray VirtualCurrencyRecharge_Values;

        /// <summary>
        /// Stored as text, so it receives "True" or "False" rather than a bool.
        /// </summary>
        [Tooltip("Boolean indicating whether the user is a developer. (Read Only)")]
        public FsmString isDeveloper;

        [Tooltip("Steam unique identifier, if the user has an associated Steam account. (Read Only)")]
        public FsmString steamID;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log = false;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// Called when the action is first initialized.
        /// </summary>
        public override void OnEnter()
        {
            var request = new UserInfoRequest
            {
                PlayFabId  = playfabID.Value,
                MinCatalogVersion = minCatalogVersion.Value
            };
            
            // Every response field but VirtualCurrencyRechargeTimes, which a title with no
            // recharging currencies leaves out, is read without null checks; an absent Inventory
            // or VirtualCurrency would throw inside this callback before Finish runs.
            PlayFabMatchmakerAPI.UserInfo(request, result =>
            {
                playfabIDResponse.Value = result.PlayFabId;
                userName.Value = result.Username;
                titleDisplayName.Value = result.TitleDisplayName;
                isDeveloper.Value = result.IsDeveloper.ToString();
                steamID.Value = result.SteamId;

                // A fresh array and fresh wrappers are built on every success, replacing whatever
                // inventory held; an empty inventory gives an empty array.
                var newInventory = new WeltaLin.MatchmakerModels.ItemInstance[result.Inventory.Count];

                for (var i = 0; i < result.Inventory.Count; i++)
                {
                    newInventory[i] = ScriptableObject.CreateInstance<WeltaLin.MatchmakerModels.ItemInstance>();
                    newInventory[i].itemInstance = result.Inventory[i];
                }

                inventory.Values = newInventory;

                // A dictionary's Keys and Values enumerate in matching order, which keeps the two
                // lists aligned; balances {"AB": 5, "CD": 0} become ["AB", "CD"] and [5, 0].
                var virtualCurrency_Keys = new List<string>(result.VirtualCurrency.Keys);
                var virtualCurrency_Values = new List<int>(result.VirtualCurrency.Values);
                // A missing recharge map becomes an empty dictionary, so the code below yields two
                // empty arrays rather than throwing.
                result.VirtualCurrencyRechargeTimes = result.VirtualCurrencyRechargeTimes ?? new Dictionary<string, PlayFab.MatchmakerModels.VirtualCurrencyRechargeTime>();
                var virtualCurrencyRecharge_Keys = new List<string>(result.VirtualCurrencyRechargeTimes.Keys);
                var virtualCurrencyRecharge_Values = new List<PlayFab.MatchmakerModels.VirtualCurrencyRechargeTime>(result.VirtualCurrencyRechargeTimes.Values);

                VirtualCurrency_Keys.Values =  virtualCurrency_Keys.ToArray();

                // The values array is sized first and each balance is boxed into its slot, since
                // FsmArray.Values holds objects.
                VirtualCurrency_Values.Values = new object[virtualCurrency_Values.Count];

                for (var i = 0; i < virtualCurrency_Values.Count; i++)
                {
                    VirtualCurrency_Values.Values[i]  = Convert.ToInt32(virtualCurrency_Values[i]);
                }
                
                VirtualCurrencyRecharge_Keys.Values = virtualCurrencyRecharge_Keys.ToArray();

                // Element i wraps virtualCurrencyRecharge_Values[i], which pairs with
                // virtualCurrencyRecharge_Keys[i] through the same key and value ordering used
                // above.
                var newVirtualCurrencyRecharge = new WeltaLin.MatchmakerModels.VirtualCurrencyRechargeTime[result.VirtualCurrencyRechargeTimes.Count];

                for (var i = 0; i < result.VirtualCurrencyRechargeTimes.Count; i++)
                {
                    newVirtualCurrencyRecharge[i] = ScriptableObject.CreateInstance<WeltaLin.MatchmakerModels.VirtualCurrencyRechargeTime>();
                    newVirtualCurrencyRecharge[i].virtualCurrencyRechargeTime = virtualCurrencyRecharge_Values[i];
                }

                VirtualCurrencyRecharge_Values.Values = newVirtualCurrencyRecharge;

                // Logging is optional here, but the error message below is always written.
                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Getting User Info was successful (Matchmaker)!");
                }

                Finish();
            }, errorCallback =>
            {
                // Output variables keep their earlier values on this path; only error is written
                // before errorEvent fires.
                UnityEngine.Debug.Log("PVUELog - There was an error Getting User Info (Matchmaker)! The error is: '" + errorCallback.Error +"'!");
                error.Value = errorCallback.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
