/*
 * Takes one catalog item from a PlayMaker array by index and splits its virtual and real currency
 * price maps into parallel arrays. One array holds currency names and the other holds int amounts,
 * so entry i of each array describes the same price. The work happens once in OnEnter, which ends
 * with Finish.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System;
using System.Collections.Generic;

namespace HutongGames.PlayMaker.Actions {

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Item Catalog Currency properties using given index.")]
    public class PVUEActionsAdminGetPricesFromCatalogItemsIndex : FsmStateAction {

        [ActionSection("Request Properties")]

        [Tooltip("Which catalog is being requested?")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.AdminModels.CatalogItem), "", 0, 0, 65536)]
        public FsmArray catalog;

        [Tooltip("The index of the item requested from the Catalog.")]
        public FsmInt index;

        [ActionSection("Response Properties")]

        [Tooltip("The virtual currencies being used. (Read Only)")]
        [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
        public FsmArray VirtualCurrency_Currencies;
        [Tooltip("The virtual currency values. (Read Only)")]
        [ArrayEditor(VariableType.Int, "", 0, 0, 65536)]
        public FsmArray VirtualCurrency_Amounts;

        [Tooltip("The real currencies being used. (Read Only)")]
        [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
        public FsmArray RealCurrency_Currencies;
        [Tooltip("The real currency values. (Read Only)")]
        [ArrayEditor(VariableType.Int, "", 0, 0, 65536)]
        public FsmArray RealCurrency_Amounts;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        public override void OnEnter () {
            // index must be between 0 and the catalog length minus one, or the lookup throws
            // IndexOutOfRangeException. A null slot, or an entry of another type, makes temp null,
            // and the next line then throws NullReferenceException.
            var temp = (catalog.Values [index.Value]) as WeltaLin.AdminModels.CatalogItem;
            var tempCatalog = temp.catalogItem;

            // Keys and values are read from the same dictionary into two lists, and a Dictionary
            // enumerates Keys and Values in matching order. This keeps position i in both lists on
            // the same price, which the loop below relies on.
            var tempVirtualPricesKeys = new List<string> (tempCatalog.VirtualCurrencyPrices.Keys);
            var tempVirtualPricesValues = new List<UInt32>(tempCatalog.VirtualCurrencyPrices.Values);
            // Both output arrays are replaced with fresh ones sized to the entry count, so earlier
            // contents are dropped. A map with no prices yields two empty arrays.
            VirtualCurrency_Currencies.Values = new object [tempVirtualPricesKeys.Count];
            VirtualCurrency_Amounts.Values = new object [tempVirtualPricesValues.Count];
            for (var i = 0; i < tempVirtualPricesValues.Count; i++) {
                VirtualCurrency_Currencies.Values [i] = tempVirtualPricesKeys [i];
                // Each UInt32 amount is converted to int for the Int array. An amount above
                // 2,147,483,647 throws OverflowException. For example, prices {X: 50, Y: 200} give
                // Currencies [X, Y] and Amounts [50, 200].
                VirtualCurrency_Amounts.Values [i] = Convert.ToInt32(tempVirtualPricesValues [i]);
            }

            // Real currency prices follow the same steps. If the virtual prices above threw, these
            // arrays keep their old contents.
            var tempRealPricesKeys = new List<string> (tempCatalog.RealCurrencyPrices.Keys);
            var tempRealPricesValues = new List<UInt32>(tempCatalog.RealCurrencyPrices.Values);
            RealCurrency_Currencies.Values = new object [tempRealPricesKeys.Count];
            RealCurrency_Amounts.Values = new object [tempRealPricesValues.Count];
            for (var i = 0; i < tempRealPricesValues.Count; i++) {
                RealCurrency_Currencies.Values [i] = tempRealPricesKeys [i];
                RealCurrency_Amounts.Values [i] = Convert.ToInt32(tempRealPricesValues [i]);
            }

            // Finish completes the action in the same frame.
            Finish();
        }
    }
}
