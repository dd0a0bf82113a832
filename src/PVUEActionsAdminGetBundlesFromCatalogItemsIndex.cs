/*
 * Reads the bundle part of the catalog item at a given index and spreads it across FSM arrays.
 * These hold the granted item ids, the granted result-table ids, and the virtual-currency grants
 * split into parallel key and value arrays. When the item has no bundle, no output is touched and
 * the outputs keep their earlier values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PlayFab;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Item Catalog Bundle propertiesusing given index.")]
	public class PVUEActionsAdminGetBundlesFromCatalogItemsIndex :FsmStateAction
	{
		[ActionSection("Request Properties")]

		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(CatalogItem), "", 0, 0, 65536)]
		[Tooltip("Which catalog is being requested?")]
		public FsmArray catalogs;
		
		[Tooltip("The index of the item requested from the Catalog.")]
		public FsmInt index;

		[ActionSection("Response Properties")]

		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		[Tooltip("Unique ItemId values for all items which will be added to the player inventory when the bundle is added. (Read Only)")]
		public FsmArray bundleItems;

		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		[Tooltip("Unique TableId values for all RandomResultTable objects which are part of the bundle (random tables will be resolved and add the relevant items to the player inventory when the bundle is added). (Read Only)")]
		public FsmArray bundleResultsTable;

		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		[Tooltip("Virtual currency types and balances which will be added to the player inventory when the bundle is added. Key of Key-Value Pair. (Read Only)")]
		public FsmArray BundleVirtualCurrency_Keys;

		[ArrayEditor(VariableType.Int, "", 0, 0, 65536)]
		[Tooltip("Virtual currency types and balances which will be added to the player inventory when the bundle is added. Value of Key-Value Pair. (Read Only)")]
		public FsmArray BundleVirtualCurrency_Values;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		public override void OnEnter ()
		{
			CatalogItem catalogItem = catalogs.Values [index.Value] as CatalogItem;
			PlayFab.AdminModels.CatalogItem bundle = catalogItem.catalogItem;
			// Catalog items that are not bundles have a null Bundle, so the outputs are written
			// only for bundles.
			if (bundle.Bundle != null) 
			{
				// BundledItems and BundledResultTables are used without null checks, so the bundle
				// must carry both lists for ToArray to succeed.
				List<string> orderedBundledItem = bundle.Bundle.BundledItems;
				List<string> orderedBundledResultTables = bundle.Bundle.BundledResultTables;
				// The keys and values are built from the same dictionary with no changes in
				// between, so they stay aligned by position and the two output arrays pair up
				// index for index. A bundle that grants no currency gives two empty arrays.
				Dictionary<string, uint> bundledVirtualCurrencies = bundle.Bundle.BundledVirtualCurrencies ?? new Dictionary<string, uint> ();
				List<string> orderedBundleVirtualCurrencyKeys = new List<string> (bundledVirtualCurrencies.Keys);
				List<uint> orderedBundleVirtualCurrencyValues = new List<uint> (bundledVirtualCurrencies.Values);

				bundleItems.Values = orderedBundledItem.ToArray ();
				bundleResultsTable.Values = orderedBundledResultTables.ToArray ();
				BundleVirtualCurrency_Keys.Values = orderedBundleVirtualCurrencyKeys.ToArray ();
				// The values are copied one by one into an object array as ints, because the
				// output array is declared with VariableType.Int while the source holds uint. A
				// balance of 250 becomes the int 250; one above int.MaxValue makes Convert.ToInt32
				// throw OverflowException.
				BundleVirtualCurrency_Values.Values = new object[orderedBundleVirtualCurrencyValues.Count];
				for (int i = 0; i < orderedBundleVirtualCurrencyValues.Count; i++) {
					BundleVirtualCurrency_Values.Values [i] = Convert.ToInt32 (orderedBundleVirtualCurrencyValues [i]);
				}
			}

			Finish ();
		}
	}
}
