/*
 * Fetches every PlayStream action group of the title and exposes them to PlayMaker as an array of
 * wrapper objects. The request carries no inputs. On success each SDK entry is wrapped, the array
 * is stored and the action finishes. On failure the error code name goes to error and errorEvent
 * fires.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab;
using PlayFab.ServerModels;
using WeltaLin.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory ("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Retrieve a list of all PlayStream actions groups.")]
	public class PVUEActionsServerGetAllActionGroups : FsmStateAction
	{
		[ActionSection("Response Properties")]
		[Tooltip ("Array of segments for this title. (Read Only)")]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(WeltaLin.ServerModels.GetActionGroupResult))]
		public FsmArray actionGroups;
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			GetAllActionGroupsRequest request = new GetAllActionGroupsRequest();
			PlayFabServerAPI.GetAllActionGroups (request, (result) =>
			{
				// The array is typed to the wrapper class, so each SDK entry is placed in a new
				// ScriptableObject. Three groups give a three-slot array, and zero groups give an
				// empty one.
				WeltaLin.ServerModels.GetActionGroupResult[] temporaryCachedList = new WeltaLin.ServerModels.GetActionGroupResult[result.ActionGroups.Count];
				for (int i = 0; i < result.ActionGroups.Count; i++)
				{
					temporaryCachedList[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.GetActionGroupResult>();
					temporaryCachedList [i].getActionGroupResult = result.ActionGroups [i];
				}
				// The whole array is replaced at once, so any earlier contents are discarded.
				actionGroups.Values = temporaryCachedList;
				
				if (log) 
				{
					Debug.Log ("PVUELog - Getting All Action Groups was successful (Server)!");
				}
				Finish();
			},(errorCall) => 
			{
				Debug.Log ("PVUELog - There was an error Getting All Action Groups (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				Fsm.Event (errorEvent);
			});
		}
	}
}
