/*
 * Works like the single-object Get Action Group Result action, but picks the wrapped result out of
 * an array by index. OnEnter reads the element, unwraps the PlayFab server model inside it, copies
 * its name and ID into string variables, keeps the picked wrapper in storeActionGroup, and
 * finishes in the same frame.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System;
using PlayFab;
using System.Linq;
using WeltaLin;
using WeltaLin.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Get Action Group Result properties using given index.")]
	public class PVUEActionsServerGetGetActionGroupResultPropertiesFromIndex : FsmStateAction
	{
		// Properties
		[ActionSection("Request Properties")]
		[UIHint(UIHint.Variable)]
		[RequiredField]
		[ArrayEditor(typeof(GetActionGroupResult), "", 0, 0, 65536)]
		[Tooltip("Array of Get Action Group Result properties.")]
		public FsmArray actionGroups;
		[Tooltip("The index of the item requested from the Get Action Group Result.")]
		public FsmInt index;

		[ActionSection("Response Properties")]
		[Tooltip("Action Group name. (Read Only)")]
		public FsmString name;
		[Tooltip("Action Group ID. (Read Only)")]
		public FsmString id;
		[UIHint(UIHint.Variable)]
		[Tooltip("Store the current Get Action Group Result properties.")]
		[ObjectType(typeof(GetActionGroupResult))]
		public FsmObject storeActionGroup;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter()	// main part of code executed in this action
		{
			// Valid indices run from 0 to the array length minus one. For example, with three
			// stored results, index 2 picks the last one and index 3 throws
			// IndexOutOfRangeException. An element of another type turns into null here and fails
			// on the next line.
			GetActionGroupResult tempActionGroupResult = actionGroups.Values[index.Value] as GetActionGroupResult;

			PlayFab.ServerModels.GetActionGroupResult _tempActionGroupResult = tempActionGroupResult.getActionGroupResult;

			name.Value = _tempActionGroupResult.Name;
			id.Value = _tempActionGroupResult.Id;

			// The picked wrapper is stored as it is, the type declared by ObjectType on
			// storeActionGroup.
			storeActionGroup.Value = tempActionGroupResult;

			Finish();
		}

	}
}
