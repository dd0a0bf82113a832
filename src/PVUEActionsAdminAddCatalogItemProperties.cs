/*
 * Builds one PlayFab admin catalog item from the action's inspector fields, wraps it in a new
 * CatalogItem scriptable object, and appends that wrapper to the catalogItems array variable.
 * OnEnter copies the plain string and bool fields straight across. It turns the paired
 * currency-name and amount arrays into price dictionaries and unwraps the optional consumable,
 * container and bundle wrapper objects to their inner PlayFab values. It then rebuilds the array
 * with the new wrapper at the end and finishes in the same frame, with no network call.
 */
using System;
using System.Collections.Generic;
using WeltaLin.AdminModels;
using UnityEngine;
using System.Linq;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Adds a Catalog Item to the list of Catalog Items array.")]
    public class PVUEActionsAdminAddCatalogItemProperties : FsmStateAction
    {
        // Request Properties
        [ActionSection("Request Properties")]
        [RequiredField, UIHint(UIHint.Variable), ArrayEditor(typeof(CatalogItem)), Tooltip("The Catalog Item Array to Add to.")]
        public FsmArray catalogItems;

        [RequiredField, Tooltip("Unique identifier for this item.")]
        public FsmString itemID;

        [Tooltip("Class to which the item belongs.")]
        public FsmString itemClass;

        [Tooltip("Catalog version for this item.")]
        public FsmString catalogVersion;

        [Tooltip("Unique identifier for this item.")]
        public FsmString displayName;

        [Tooltip("Class to which the item belongs.")]
        public FsmString description;

        /// <summary>
        /// Paired by index with VirtualCurrency_Amounts, so entry i names the currency whose price
        /// is amount i.
        /// </summary>
        [Tooltip("The virtual currencies being used."), ArrayEditor(VariableType.String)]
        public FsmArray VirtualCurrency_Currencies;

        [Tooltip("The virtual currency values."), ArrayEditor(VariableType.Int)]
        public FsmArray VirtualCurrency_Amounts;

        [Tooltip("The real currencies being used."), ArrayEditor(VariableType.String)]
        public FsmArray RealCurrency_Currencies;

        [Tooltip("The real currency values."), ArrayEditor(VariableType.Int)]
        public FsmArray RealCurrency_Amounts;

        [Tooltip("List of item tags."), ArrayEditor(VariableType.String)]
        public FsmArray tags;

        [Tooltip("Game specific custom data.")]
        public FsmString customData;

        [UIHint(UIHint.Variable), Tooltip("Defines the consumable properties (number of uses, timeout) for the item."), ObjectType(typeof(CatalogItemConsumableInfo))]
        public FsmObject consumable;

        [UIHint(UIHint.Variable), Tooltip("Defines the container properties for the item - what items it contains, including random drop tables and virtual currencies, and what item (if any) is required to open it via the UnlockContainerItem API."), ObjectType(typeof(CatalogItemContainerInfo))]
        public FsmObject container;

        [UIHint(UIHint.Variable), Tooltip("Defines the bundle properties for the item - bundles are items which contain other items, including random drop tables and virtual currencies."), ObjectType(typeof(CatalogItemBundleInfo))]
        public FsmObject bundle;

        [Tooltip("If true, then an item instance of this type can be used to grant a character to a user.")]
        public FsmBool canBecomeCharacter;

        [Tooltip("If true, then only one item instance of this type will exist and its remaininguses will be incremented instead. RemainingUses will cap out at Int32.Max (2,147,483,647). All subsequent increases will be discarded.")]
        public FsmBool isStackable;

        [Tooltip("If true, then an item instance of this type can be traded between players using the trading APIs.")]
        public FsmBool isTradable;

        [Tooltip("URL to the item image. For Facebook purchase to display the image on the item purchase page, this must be set to an HTTP URL.")]
        public FsmString itemUrl;


        // Miscellaneous Properties
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;


        public override void OnEnter()
        {
            // The item is created fresh on every entry, so no values carry over from an earlier
            // run of the action.
            PlayFab.AdminModels.CatalogItem item = new PlayFab.AdminModels.CatalogItem();
            item.ItemId = itemID.Value;
            item.ItemClass = itemClass.Value;
            item.CatalogVersion = catalogVersion.Value;
            item.DisplayName = displayName.Value;
            item.Description = description.Value;
            item.CustomData = customData.Value;

            // Prices are set only when both arrays are non-empty; if either is empty,
            // VirtualCurrencyPrices stays unset on the new item.
            if (VirtualCurrency_Currencies.Values.Length > 0 && VirtualCurrency_Amounts.Values.Length > 0)
            {
                List<string> oKeys = new List<string>();
                List<int> oValues = new List<int>();

                // The loop is bounded by the amounts array, so the currencies array needs at least
                // that many entries, and any currency names beyond the amount count are ignored.
                for (int i = 0; i < VirtualCurrency_Amounts.Values.Length; i++)
                {
                    // The explicit casts throw if an element is not a string or a boxed int
                    // respectively.
                    oKeys.Add((string)VirtualCurrency_Currencies.Values[i]);
                    oValues.Add((int)VirtualCurrency_Amounts.Values[i]);
                }

                // Example: currencies ["AA","BB"] with amounts [100, 5] give {AA: 100, BB: 5}.
                // Dictionary.Add throws on a repeated currency name, and Convert.ToUInt32 throws
                // OverflowException for a negative amount.
                Dictionary<string, uint> oVirtualCurrencyPrices = new Dictionary<string, uint>();
                for (int i = 0; i < oKeys.Count; i++)
                {
                    oVirtualCurrencyPrices.Add(oKeys[i], Convert.ToUInt32(oValues[i]));
                }
                item.VirtualCurrencyPrices = oVirtualCurrencyPrices;
            }

            // Same rule as the virtual prices: both arrays must be non-empty, or
            // RealCurrencyPrices stays unset.
            if (RealCurrency_Currencies.Values.Length > 0 && RealCurrency_Amounts.Values.Length > 0)
            {
                // Each element is cast to string, so an element of another type throws.
                List<string> oKeys = new List<string>(RealCurrency_Currencies.Values.Cast<string>());
                List<int> oValues = new List<int>();

                for (int i = 0; i < RealCurrency_Amounts.Values.Length; i++)
                {
                    oValues.Add((int)RealCurrency_Amounts.Values[i]);
                }

                Dictionary<string, uint> oRealCurrencyPrices = new Dictionary<string, uint>();
                // Unlike the virtual block, this loop runs over the currency names, so the amounts
                // array needs at least as many entries as there are names, and extra amounts are
                // ignored.
                for (int i = 0; i < RealCurrency_Currencies.Values.Length; i++)
                {
                    oRealCurrencyPrices.Add(oKeys[i], Convert.ToUInt32(oValues[i]));
                }
                item.RealCurrencyPrices = oRealCurrencyPrices;
            }

            // An empty tags array leaves Tags unset; otherwise every element must be a string for
            // the cast.
            if (tags.Values.Length > 0)
            {
                item.Tags = new List<string>(tags.Values.Cast<string>());
            }

            // Each of the three optional objects is applied only when assigned, and only the inner
            // PlayFab value held by the wrapper goes onto the item.
            if (consumable.Value != null)
            {
                var oConsumable = consumable.Value as CatalogItemConsumableInfo;
                item.Consumable = oConsumable.catalogItemConsumableInfo;
            }

            if (container.Value != null)
            {
                var oContainer = container.Value as CatalogItemContainerInfo;
                item.Container = oContainer.catalogItemContainerInfo;
            }

            if (bundle.Value != null)
            {
                var oBundle = bundle.Value as CatalogItemBundleInfo;
                item.Bundle = oBundle.catalogItemBundleInfo;
            }

            // These are copied unconditionally, so an FsmBool left at its default gives false.
            item.CanBecomeCharacter = canBecomeCharacter.Value;
            item.IsStackable = isStackable.Value;
            item.IsTradable = isTradable.Value;
            item.ItemImageUrl = itemUrl.Value;    

            // The array is rebuilt rather than changed in place. Existing elements keep their
            // order, each must be a CatalogItem for the cast, and the new wrapper goes last; for
            // example, two items before the action leave three after it.
            List<CatalogItem> temp = new List<CatalogItem>(catalogItems.Values.Cast<CatalogItem>());
            // The wrapper is created through ScriptableObject.CreateInstance, as Unity requires
            // for scriptable object types, and holds the built item in its catalogItem field.
            CatalogItem wrapper = ScriptableObject.CreateInstance<CatalogItem>();
            wrapper.catalogItem = item;
            temp.Add(wrapper);
            catalogItems.Values = temp.ToArray();

            // If any earlier step throws, Finish is not reached and catalogItems keeps its old
            // contents.
            Finish();
        }
    }
}
