/*
 * Picks one random result table listing from a PlayMaker array by index and copies its catalog
 * version and table ID into strings. It wraps each node in a new ResultTableNode object for an
 * FsmArray and stores the chosen listing in an object variable. Everything runs once in OnEnter,
 * which ends with Finish.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System;

namespace HutongGames.PlayMaker.Actions {
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Random Result Table Listing properties using the given index.")]
    public class PVUEActionsAdminGetRandomResultTableListingPropertiesFromIndex : FsmStateAction {

        [ActionSection("Request Properties")]

        [Tooltip("Array of Random Result Table currently available.")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.AdminModels.RandomResultTableListing), "", 0, 0, 65536)]
        public FsmArray randomTables;

        [Tooltip("The index of the value in the array.")]
        public FsmInt index;

        [ActionSection("Response Properties")]

        [Tooltip("Catalog version this table is associated with. (Read Only)")]
        public FsmString catalogVersion;

        [Tooltip("Unique name for this drop table. (Read Only)")]
        public FsmString tableID;

        [UIHint(UIHint.Variable)]
        [Tooltip("Child nodes that indicate what kind of drop table item this actually is. (Read Only)")]
        [ArrayEditor(typeof(WeltaLin.AdminModels.ResultTableNode), "", 0, 0, 65536)]
        public FsmArray nodes;

        [UIHint(UIHint.Variable)]
        [Tooltip("Store the current Random Result Table Listing Info. (Read Only)")]
        [ObjectType(typeof(WeltaLin.AdminModels.RandomResultTableListing))]
        public FsmObject storeRandomTable;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter () {
            // index must be between 0 and the array length minus one, or the lookup throws
            // IndexOutOfRangeException. A null slot, or an entry of another type, makes temp null,
            // and the next line then throws NullReferenceException.
            var temp = (randomTables.Values [index.Value]) as WeltaLin.AdminModels.RandomResultTableListing;
            var tempRandomResultTableListing = temp.randomResultTableListing;

            catalogVersion.Value = tempRandomResultTableListing.CatalogVersion;
            tableID.Value = tempRandomResultTableListing.TableId;

            // The wrapper array is sized to the node count, so a listing without nodes gives an
            // empty array.
            var tempResultTableNodes = new WeltaLin.AdminModels.ResultTableNode [tempRandomResultTableListing.Nodes.Count];
            for (var i = 0; i < tempRandomResultTableListing.Nodes.Count; i++) {
                // Each node gets its own ResultTableNode, made with
                // ScriptableObject.CreateInstance, on every run. For example, a listing with four
                // nodes produces four wrappers, with index i holding node i.
                tempResultTableNodes [i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.ResultTableNode>();
                tempResultTableNodes [i].resultTableNode = tempRandomResultTableListing.Nodes [i];
            }
            // The new array replaces whatever nodes held before.
            nodes.Values = tempResultTableNodes;

            // The chosen listing is stored after the nodes are built, so later actions can use
            // this one table without repeating the index lookup.
            storeRandomTable.Value = temp;

            // Finish completes the action in the frame it started.
            Finish();
        }
    }
}
