/*
 * Builds one PlayFab admin ResultTableNode from the type, item and weight inputs. It wraps the
 * node in a ResultTableNode ScriptableObject and appends it to the end of the resultNodes FSM
 * array. Each entry into the state adds exactly one entry, so repeated runs build up the array
 * until something else replaces it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PlayFab;
using WeltaLin.AdminModels;
using System.Linq;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Adds a Result Table Node item to the list of Result Table Node array.")]
	public class PVUEActionsAdminAddResultTableNodeProperties : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[Tooltip("Whether this entry in the table is an item or a link to another table")]
		[ObjectType(typeof(PlayFab.AdminModels.ResultTableNodeType))]
		public FsmEnum resultItemType;
		
		[RequiredField]
		[Tooltip("Either an ItemId, or the TableId of another random result table.")]
		public FsmString resultItem;
		
		[RequiredField]
		[Tooltip("How likely this is to be rolled - larger numbers add more weight.")]
		public FsmInt weight;

		[ActionSection("Response Properties")]

		[RequiredField]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(ResultTableNode), "", 0, 0, 65536)]
		public FsmArray resultNodes;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			PlayFab.AdminModels.ResultTableNode resultTableNodeClass = new PlayFab.AdminModels.ResultTableNode ();

			// Turns the FSM enum back into the PlayFab enum by parsing the value's own name
			// against its own type and then casting. The cast only succeeds when the selected
			// value really is a ResultTableNodeType.
			var nodeType = (PlayFab.AdminModels.ResultTableNodeType)Enum.Parse (resultItemType.Value.GetType(), resultItemType.Value.ToString());
			resultTableNodeClass.ResultItemType = nodeType;

			resultTableNodeClass.ResultItem = resultItem.Value;
			resultTableNodeClass.Weight = weight.Value;

			// Copies the current array into a list, casting each element; any element that is not
			// a ResultTableNode makes Cast throw while the list is built.
			List<ResultTableNode> tableNodeList = new List<ResultTableNode>(resultNodes.Values.Cast<ResultTableNode>());
			ResultTableNode resultTableNode = ScriptableObject.CreateInstance<ResultTableNode>();
			resultTableNode.resultTableNode = resultTableNodeClass;

			tableNodeList.Add (resultTableNode);
			// Replaces the array with a new one that is one element longer; for example, three
			// existing nodes become four, with the new node last.
			resultNodes.Values = tableNodeList.ToArray ();

			Finish ();
		}

	}
}
