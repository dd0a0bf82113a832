/*
 * Reads one random result table listing from a PlayMaker object variable and copies its catalog
 * version and table ID into strings. It also wraps each of the listing's nodes in a new
 * ResultTableNode object so they can be held in an FsmArray. All of this runs once in OnEnter,
 * which ends with Finish.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System;

namespace HutongGames.PlayMaker.Actions {
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Random Result Table Listing properties.")]
    public class PVUEActionsAdminGetRandomResultTableListingProperties : FsmStateAction {

        [ActionSection("Request Properties")]

        [Tooltip("Array of Random Result Table currently available.")]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.AdminModels.RandomResultTableListing))]
        public FsmObject randomTables;

        [ActionSection("Response Properties")]

        [Tooltip("Catalog version this table is associated with. (Read Only)")]
        public FsmString catalogVersion;

        [Tooltip("Unique name for this drop table. (Read Only)")]
        public FsmString tableID;

        [UIHint(UIHint.Variable)]
        [Tooltip("Child nodes that indicate what kind of drop table item this actually is. (Read Only)")]
        [ArrayEditor(typeof(WeltaLin.AdminModels.ResultTableNode), "", 0, 0, 65536)]
        public FsmArray nodes;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter () {
            // The variable must hold a RandomResultTableListing wrapper. Otherwise the as-cast
            // gives null, and reading randomResultTableListing on the next line throws
            // NullReferenceException.
            var temp = randomTables.Value as WeltaLin.AdminModels.RandomResultTableListing;
            var tempRandomResultTableListing = temp.randomResultTableListing;

            catalogVersion.Value = tempRandomResultTableListing.CatalogVersion;
            tableID.Value = tempRandomResultTableListing.TableId;

            // The wrapper array matches the node count, so a listing with no nodes yields an empty
            // array.
            var tempResultTableNodes = new WeltaLin.AdminModels.ResultTableNode [tempRandomResultTableListing.Nodes.Count];
            for (var i = 0; i < tempRandomResultTableListing.Nodes.Count; i++) {
                // ResultTableNode is created through ScriptableObject.CreateInstance, and each
                // node gets its own new instance on every run. For example, three nodes give three
                // wrappers in the same order.
                tempResultTableNodes [i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.ResultTableNode>();
                tempResultTableNodes [i].resultTableNode = tempRandomResultTableListing.Nodes [i];
            }
            // The whole array replaces the previous contents of nodes.
            nodes.Values = tempResultTableNodes;

            // Finish completes the action in the same frame.
            Finish();
        }
    }
}
