/*
 * Reads the container part of the catalog item at a given index. It copies out the key item needed
 * to unlock it, the item ids and result-table ids it holds, and its virtual-currency contents
 * split into parallel key and value arrays. Outputs are only written for containers, and the
 * currency arrays only when currency contents exist, so skipped outputs keep earlier values. With
 * logging on, a missing currency dictionary or a non-container item is reported through Debug.Log.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PlayFab;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Item Catalog Container properties using given index.")]
	public class PVUEActionsAdminGetContainersFromCatalogItemsIndex :FsmStateAction
	{
		[ActionSection("Request Properties")]

		[TooltipAttribute("Which catalog is being requested?")]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(CatalogItem), "", 0, 0, 65536)]
		public FsmArray catalog;
		
		[Tooltip("The index of the item requested from the Catalog.")]
		public FsmInt index;

		[ActionSection("Response Properties")]
		
		[Tooltip("ItemId for the catalog item used to unlock the container, if any (if not specified, a call to UnlockContainerItem will open the container, adding the contents to the player inventory and currency balances). (Read Only)")]
		public FsmString keyItemId;

		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		[Tooltip("Unique ItemId values for all items which will be added to the player inventory, once the container has been unlocked. (Read Only)")]
		public FsmArray itemContents;

		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		[Tooltip("Unique TableId values for all RandomResultTable objects which are part of the container (once unlocked, random tables will be resolved and add the relevant items to the player inventory). (Read Only)")]
		public FsmArray resultTableContents;

		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		[Tooltip("Virtual currency types and balances which will be added to the player inventory when the container is unlocked. Key of Key-Value Pair. (Read Only)")]
		public FsmArray VirtualCurrencyContents_Keys;

		[ArrayEditor(VariableType.Int, "", 0, 0, 65536)]
		[Tooltip("Virtual currency types and balances which will be added to the player inventory when the container is unlocked. Value of Key-Value Pair. (Read Only)")]
		public FsmArray VirtualCurrencyContents_Values;

		[ActionSection("Miscellaneous Properties")]


		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		public override void OnEnter ()
		{

			CatalogItem catalogItem = catalog.Values [index.Value] as CatalogItem;
			PlayFab.AdminModels.CatalogItem container = catalogItem.catalogItem;

			// A null Container means the catalog item is not a container, and in that case nothing
			// is written.
			if (container.Container != null) 
			{
				keyItemId.Value = container.Container.KeyItemId;
				List<string> orderedItem = container.Container.ItemContents;
				List<string> orderedResultTable = container.Container.ResultTableContents;

				//can be empty, must check for null before adding
				if(container.Container.VirtualCurrencyContents != null)
				{
					// Keys and values come from the same dictionary with no changes in between, so
					// they line up by position in the two outputs.
					List<string> orderedValueKeys = new List<string>(container.Container.VirtualCurrencyContents.Keys);
					List<uint> orderedValueValues = new List<uint> (container.Container.VirtualCurrencyContents.Values);

					//Key(s) - Value(s) - assigne to the FsmArray output
					VirtualCurrencyContents_Keys.Values = orderedValueKeys.ToArray();
					// Each uint is converted to int to match the Int output array. For example, 50
					// coins become the int 50, while a balance over int.MaxValue throws
					// OverflowException.
					VirtualCurrencyContents_Values.Values = new System.Object[orderedValueValues.Count];
					for (int i = 0; i < orderedValueValues.Count; i++) 
					{
						VirtualCurrencyContents_Values.Values[i] = Convert.ToInt32(orderedValueValues[i]);
					}
				} else if(log){
					Debug.Log( "PVUEError - The Item index " + index.Value + " in the Catalog's Container does not have Virtual Currency Contents!");
				}

				// ItemContents and ResultTableContents are not null-checked here, so the container
				// must carry both lists for ToArray to succeed.
				itemContents.Values = orderedItem.ToArray ();
				resultTableContents.Values = orderedResultTable.ToArray ();
			} else if(log){
				Debug.Log( "PVUEError - The Item index " + index.Value + " in the Catalog is not a container!");
			}
	
			Finish ();
		}
	}
}
