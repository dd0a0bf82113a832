/*
 * Creates a PlayFab admin StoreItem for one catalog ItemId and can fill its virtual-currency and
 * real-currency price dictionaries from parallel key and value FSM arrays. It then wraps the item
 * in a StoreItem ScriptableObject and appends it to the storeItems array. Both price blocks work
 * the same way: they pair keys and values by position, copy them into lists, then add them to a
 * Dictionary<string, uint>. A price dictionary is only assigned when its length checks find
 * entries on both sides.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PlayFab;
using WeltaLin.AdminModels;
using System.Linq;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Adds a Store Item to the list of Store Items array.")]
	public class PVUEActionsAdminAddStoreItemProperties : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(StoreItem), "", 0, 0, 65536)]
		[Tooltip("The Store Item Array to Add to.")]
		public FsmArray storeItems;

		[RequiredField]
		[Tooltip("Unique identifier of the item as it exists in the catalog - note that this must exactly match the ItemId from the catalog.")]
		public FsmString itemID;
		
		[Tooltip("Price of this item in virtual currencies and 'RM' (the base Real Money purchase price, in USD pennies). Key (String) of Key-Value Pair.")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray VirtualCurrency_Keys; // Dictionary<string, uint>
		[Tooltip("Price of this item in virtual currencies and 'RM' (the base Real Money purchase price, in USD pennies). Value (Int) of Key-Value Pair.")]
		[ArrayEditor(VariableType.Int, "", 0, 0, 65536)]
		public FsmArray VirtualCurrency_Values; // Dictionary<string, uint>
		
		[Tooltip("Override prices for this item for specific currencies. Key (String) of Key-Value Pair in Dictionary.")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray RealCurrency_Keys;
		[Tooltip("Override prices for this item for specific currencies. Value (Int) of Key-Value Pair in Dictionary.")]
		[ArrayEditor(VariableType.Int, "", 0, 0, 65536)]
		public FsmArray RealCurrency_Values;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			PlayFab.AdminModels.StoreItem storeItem = new PlayFab.AdminModels.StoreItem ();

			storeItem.ItemId = itemID.Value;
			// Both arrays must hold entries. The loop walks the value array's length, so the key
			// array needs at least as many entries. Each key must be a string and each value an
			// int for the casts to succeed.
			if (VirtualCurrency_Keys.Values.Length > 0 && VirtualCurrency_Values.Values.Length > 0) {
				List<string> keyList = new List<string> ();
				List<int> valueList = new List<int> ();
				for (int i = 0; i < VirtualCurrency_Values.Values.Length; i++) {
					keyList.Add ((string)VirtualCurrency_Keys.Values [i]);
					valueList.Add ((int)VirtualCurrency_Values.Values [i]);
				}
				Dictionary<string, uint> dict = new Dictionary<string, uint> ();
				for (int x = 0; x < keyList.Count; x++) {
					// Dictionary.Add throws on a repeated currency code, and Convert.ToUInt32
					// throws OverflowException on a negative price. For example, keys {"AB","RM"}
					// with values {100, 99} give AB→100 and RM→99.
					dict.Add (keyList [x], Convert.ToUInt32(valueList [x]));
				}
				storeItem.VirtualCurrencyPrices = dict;
			}

			// Pairs keys and values the same way as the virtual-currency block, but writes the
			// result to RealCurrencyPrices.
			if (RealCurrency_Keys.Length > 0 && RealCurrency_Values.Values.Length > 0) {
				List<string> keyList = new List<string> ();
				List<int> valueList = new List<int> ();
				for (int i = 0; i < RealCurrency_Values.Values.Length; i++) {
					keyList.Add ((string)RealCurrency_Keys.Values [i]);
					valueList.Add ((int)RealCurrency_Values.Values [i]);
				}
				Dictionary<string, uint> dict = new Dictionary<string, uint> ();
				for (int x = 0; x < keyList.Count; x++) {
					dict.Add (keyList [x], Convert.ToUInt32(valueList [x]));
				}
				storeItem.RealCurrencyPrices = dict;
			}

			// Copies the existing store items, appends the new wrapper and replaces the array, so
			// the array grows by one each time the state is entered.
			List<StoreItem> storeItemList = new List<StoreItem>(storeItems.Values.Cast<StoreItem>());
			StoreItem storeItemInstance = ScriptableObject.CreateInstance<StoreItem>();
			storeItemInstance.storeItem = storeItem;

			storeItemList.Add (storeItemInstance);
			storeItems.Values = storeItemList.ToArray ();
			
			Finish ();
		}

	}
}
