/*
 * Builds one PlayFab admin random result table from a table id and the ResultTableNode wrappers in
 * resultNodes, wraps it in a new RandomResultTable scriptable object, and appends that wrapper to
 * the randomResultTables array variable. The node wrappers are unwrapped to their inner PlayFab
 * nodes in array order, so the table's node order matches the input. OnEnter does all of this
 * synchronously and then finishes without a network call.
 */
using System;
using System.Collections.Generic;
using WeltaLin.AdminModels;
using UnityEngine;
using System.Linq;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Adds a Random Result item to the list of Random Result Table array.")]
    public class PVUEActionsAdminAddRandomResultTableProperties : FsmStateAction
    {
        // Request Properties
        [ActionSection("Request Properties")]
        [RequiredField, Tooltip("Unique name for this drop table.")]
        public FsmString tableID;

        [RequiredField, UIHint(UIHint.Variable), ArrayEditor(typeof(ResultTableNode)), Tooltip("Child nodes that indicate what kind of drop table item this actually is.")]
        public FsmArray resultNodes;

        // Response Properties
        [ActionSection("Response Properties")]
        [RequiredField, UIHint(UIHint.Variable), ArrayEditor(typeof(RandomResultTable)), Tooltip("The Random Result Table Array to Add to. (Read Only)")]
        public FsmArray randomResultTables;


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
            PlayFab.AdminModels.RandomResultTable randomResultTable = new PlayFab.AdminModels.RandomResultTable();
            // The id is copied as given and is not compared against the tables already in the
            // array.
            randomResultTable.TableId = tableID.Value;

            // The nodes must be wrapper node objects; an element of another type makes the cast
            // throw.
            ResultTableNode[] tempNodes = (resultNodes.Values.Cast<ResultTableNode>().ToArray());
            // An empty resultNodes array gives an empty Nodes list rather than null.
            PlayFab.AdminModels.ResultTableNode[] tableNodes = new PlayFab.AdminModels.ResultTableNode[tempNodes.Length];
            for (int i = 0; i < tableNodes.Length; i++)
            {
                // Each slot holds the wrapper's inner node itself, not a copy.
                tableNodes[i] = tempNodes[i].resultTableNode;
            }
            randomResultTable.Nodes = new List<PlayFab.AdminModels.ResultTableNode>(tableNodes);

            // Existing tables keep their order and the new wrapper is appended, so one table in
            // gives two out. Every existing element must be a RandomResultTable for the cast.
            List<RandomResultTable> temp = new List<RandomResultTable>(randomResultTables.Values.Cast<RandomResultTable>());
            RandomResultTable wrapper = ScriptableObject.CreateInstance<RandomResultTable>();
            wrapper.randomResultTable = randomResultTable;
            temp.Add(wrapper);
            randomResultTables.Values = temp.ToArray();

            Finish();
        }
    }
}
