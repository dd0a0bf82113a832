/*
 * Unwraps a GetActionGroupResult object variable and copies the action group's name and id into
 * string outputs.
 */
using System;
using UnityEngine;
using PlayFab;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Get Action Group Result properties.")]
	public class PVUEActionsAdminGetGetActionGroupResultProperties :FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(GetActionGroupResult))]
		[Tooltip("Array of Get Action Group Result properties.")]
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


		public override void OnEnter ()
		{
			// The variable must hold a GetActionGroupResult wrapper; otherwise the cast gives null
			// and reading its inner result throws.
			GetActionGroupResult actionGroupResult = actionGroup.Value as GetActionGroupResult;
			PlayFab.AdminModels.GetActionGroupResult actionGroupResultInfo = actionGroupResult.getActionGroupResult;

			// Both values are copied once on entry, so later changes to the stored result only
			// show after the state runs again.
			name.Value = actionGroupResultInfo.Name;
			id.Value = actionGroupResultInfo.Id;

			Finish ();  

		}
	}
}
