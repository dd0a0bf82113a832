/*
 * Unwraps a single Get Action Group Result held in an FSM object variable and copies its name and
 * ID into two string variables. All of this happens in OnEnter, which finishes at once with no
 * network call.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System;
using PlayFab;
using WeltaLin;
using WeltaLin.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Get Action Group Result properties.")]
	public class PVUEActionsServerGetGetActionGroupResultProperties : FsmStateAction
	{
		// Properties
		[ActionSection("Request Properties")]
		[UIHint(UIHint.Variable)]
		[RequiredField]
		[Tooltip("Array of Get Action Group Result properties.")]
		[ObjectType(typeof(GetActionGroupResult))]
		public FsmObject actionGroup;

		[ActionSection("Response Properties")]
		[Tooltip("Action Group name. (Read Only)")]
		public FsmString name;
		[Tooltip("Action Group ID. (Read Only)")]
		public FsmString id;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter()	// main part of code executed in this action
		{
			// If actionGroup holds nothing or an object of another type, the cast gives null. The
			// next line then throws a NullReferenceException before either output is written.
			GetActionGroupResult tempActionGroupResult = actionGroup.Value as GetActionGroupResult;

			PlayFab.ServerModels.GetActionGroupResult _tempActionGroupResult = tempActionGroupResult.getActionGroupResult;

			// Both outputs are plain copies of the model's strings, with no checks or changes
			// applied.
			name.Value = _tempActionGroupResult.Name;
			id.Value = _tempActionGroupResult.Id;

			Finish();
		}

	}
}
