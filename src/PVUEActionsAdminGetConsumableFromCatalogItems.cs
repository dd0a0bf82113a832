/*
 * Reports whether the catalog item at a given index is consumable or durable, judged only by
 * whether its Consumable data is present. For consumables it also copies the usage count, usage
 * period and period group into FSM outputs.
 */
using System;
using UnityEngine;
using PlayFab;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the properties from the Item Catalog.")]
	public class PVUEActionsAdminGetConsumableFromCatalogItems:FsmStateAction
	{
		[ActionSection("Request Properties")]

		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(CatalogItem), "", 0, 0, 65536)]
		[Tooltip("Which catalog is being requested?")]
		public FsmArray catalog;
		
		[Tooltip("The index of the value in the array.")]
		public FsmInt index;

		[ActionSection("Response Properties")]
		
		[Tooltip("Unique identifier for this item. (Read Only)")]
		public FsmString isConsumableOrDurable;

		[Tooltip("Class to which the item belongs. (Read Only)")]
		public FsmInt usageCount;

		[Tooltip("Catalog version for this item. (Read Only)")]
		public FsmFloat usagePeriod;
		
		[Tooltip("Catalog version for this item. (Read Only)")]
		public FsmString usagePeriodGroup;

		[ActionSection("Miscellaneous Properties")]


		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		public override void OnEnter ()
		{

			CatalogItem catalogItem = catalog.Values [index.Value] as CatalogItem;
			PlayFab.AdminModels.CatalogItem durableConsumable = catalogItem.catalogItem;

			 if (durableConsumable.Consumable != null) //means its consumable
			{
				isConsumableOrDurable.Value = "Consumable";

				// UsageCount and UsagePeriod are nullable, so each output is set only when a value
				// exists; a missing one leaves whatever the variable held before.
				if (durableConsumable.Consumable.UsageCount != null) {
					usageCount.Value = Convert.ToInt32 (durableConsumable.Consumable.UsageCount.Value);
				}
				if (durableConsumable.Consumable.UsagePeriod != null) {
					// The period is widened to double and then narrowed to float for the FsmFloat,
					// so very large periods can lose precision.
					usagePeriod.Value = (float)Convert.ToDouble(durableConsumable.Consumable.UsagePeriod.Value);
				}
				usagePeriodGroup.Value = durableConsumable.Consumable.UsagePeriodGroup;

			} else 
			{
				// For durable items the usage outputs are not cleared, so they can still hold
				// values from an earlier consumable.
				isConsumableOrDurable.Value = "Durable";
			}


			Finish ();
		}
	}
}
