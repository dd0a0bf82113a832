/*
 * Copies the display name and description of the catalog item at a given index into two string
 * outputs.
 */
using UnityEngine;
using PlayFab;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Item Catalog Displayed To Players properties using given index.")]
	public class PVUEActionsAdminGetDisplayedFromCatalogItemsIndex :FsmStateAction
	{
		[ActionSection("Request Properties")]
		
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(CatalogItem), "", 0, 0, 65536)]
		[Tooltip("Which catalog is being requested?")]
		public FsmArray catalog;
		
		[Tooltip("The index of the item requested from the Catalog.")]
		public FsmInt index;

		[ActionSection("Response Properties")]
		
		[Tooltip("Unique identifier for this item. (Read Only)")]
		public FsmString displayName;

		[Tooltip("Class to which the item belongs. (Read Only)")]
		public FsmString description;

		public override void OnEnter ()
		{

			
			// The index must lie within the catalog array and the element must be a CatalogItem
			// wrapper, or the lookup or the following dereference throws.
			CatalogItem catalogItem = catalog.Values [index.Value] as CatalogItem;
			PlayFab.AdminModels.CatalogItem item = catalogItem.catalogItem;

			// The strings are copied once when the state is entered, and the action then finishes
			// straight away.
			displayName.Value = item.DisplayName;
			description.Value = item.Description;

			Finish ();
		}
	}
}
