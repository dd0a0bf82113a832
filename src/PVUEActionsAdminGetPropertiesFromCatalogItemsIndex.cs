/*
 * Selects one catalog item from a PlayMaker array by index and copies its ID, class, catalog
 * version, image URL, tags and three flags into separate variables. The work runs once in OnEnter,
 * which ends with Finish.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System;
using System.Collections.Generic;

namespace HutongGames.PlayMaker.Actions {

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the properties from the Item Catalog.")]
    public class PVUEActionsAdminGetPropertiesFromCatalogItemsIndex : FsmStateAction {

        [ActionSection("Request Properties")]

        [Tooltip("Which catalog is being requested?")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.AdminModels.CatalogItem), "", 0, 0, 65536)]
        public FsmArray catalog;

        [Tooltip("The index of the value in the array.")]
        public FsmInt index;

        [ActionSection("Response Properties")]

        [Tooltip("Unique identifier for this item. (Read Only)")]
        public FsmString itemID;
        [Tooltip("Class to which the item belongs. (Read Only)")]
        public FsmString itemClass;
        [Tooltip("Catalog version for this item. (Read Only)")]
        public FsmString catalogVersion;
        [Tooltip("URL to the item image. For Facebook purchase to display the image on the item purchase page, this must be set to an HTTP URL. (Read Only)")]
        public FsmString itemUrl;
        [Tooltip("List of item tags. (Read Only)")]
        [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
        public FsmArray tags;
        [Tooltip("If true, then only one item instance of this type will exist and its remaininguses will be incremented instead. RemainingUses will cap out at Int32.Max (2,147,483,647). All subsequent increases will be discarded. (Read Only)")]
        public FsmBool isStackable;
        [Tooltip("If true, then an item instance of this type can be traded between players using the trading APIs. (Read Only)")]
        public FsmBool isTradable;
        [Tooltip("If true, then an item instance of this type can be used to grant a character to a user. (Read Only)")]
        public FsmBool canBecomeCharacter;

        public override void OnEnter () {
            // index must be between 0 and the catalog length minus one, or the lookup throws
            // IndexOutOfRangeException. For example, with five items, index 4 is the last valid
            // one. A null slot, or an entry of another type, makes temp null, and the next line
            // then throws NullReferenceException.
            var temp = (catalog.Values [index.Value]) as WeltaLin.AdminModels.CatalogItem;
            var tempCatalog = temp.catalogItem;

            // The string fields are copied as given, with no conversion.
            itemID.Value = tempCatalog.ItemId;
            itemClass.Value = tempCatalog.ItemClass;
            catalogVersion.Value = tempCatalog.CatalogVersion;
            itemUrl.Value = tempCatalog.ItemImageUrl;
            // ToArray gives the FsmArray its own array, so changing the variable later leaves the
            // item's tag list as it was. The tags array is replaced entirely, and an empty tag
            // list gives an empty array.
            tags.Values = tempCatalog.Tags.ToArray();
            // Stacking, trading and character flags are copied into FsmBool variables for later
            // conditions.
            isStackable.Value = tempCatalog.IsStackable;
            isTradable.Value = tempCatalog.IsTradable;
            canBecomeCharacter.Value = tempCatalog.CanBecomeCharacter;

            // Finish completes the action in the same frame.
            Finish();
        }
    }
}
