/*
 * Reads one player's internal publisher data through the PlayFab admin API, as a PlayMaker state
 * action. OnEnter builds a GetUserDataRequest from the inspector fields and sends it. The success
 * callback splits the returned dictionary into two parallel arrays, keys and wrapped records. It
 * then stores the data version and finishes the state. The error callback stores the error text
 * and fires errorEvent, but does not finish.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using PlayFab;
using WeltaLin.AdminModels;
using System.Linq;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Retrieves the publisher-specific custom data for the user which cannot be accessed by the client.")]
	public class PVUEActionsAdminGetUserInternalPublisherData : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[Tooltip("Specific keys to search for in the custom data. Leave null to get all keys.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray keys;
		[Tooltip("Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set.")]
		public FsmString playfabID;
		[Tooltip("The version that currently exists according to the caller. The call will return the data for all of the keys if the version in the system is greater than this.")]
		public FsmInt ifChangedFromDataVersion;
		
		[ActionSection("Response Properties")]
        [Tooltip("User specific data for this title. Key of Key-Value Pair (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray Data_Keys;
        
        [Tooltip("User specific data for this title. Value of Key-Value Pair. Data stored for the specified user data key. (Read Only)")]
        [ArrayEditor(typeof(WeltaLin.AdminModels.UserDataRecord))]
		[UIHint(UIHint.Variable)]
        public FsmArray Data_Values;
        
        [Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data.")]
		public FsmInt DataVersion;
		
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter()
		{
			// When the keys array is empty, the request gets null rather than an empty list, so no
			// key filter is sent. Otherwise every element is copied, and Cast throws
			// InvalidCastException for any non-string element.
			List<string> newKeys = null;
			if(keys.Values.Length > 0)
			{
				newKeys = new List<string>(keys.Values.Cast<string>());
			}
			var request = new PlayFab.AdminModels.GetUserDataRequest()
			{
				Keys = newKeys,
				PlayFabId = playfabID.Value,
				IfChangedFromDataVersion = Convert.ToUInt32(ifChangedFromDataVersion.Value)
			};
			PlayFabAdminAPI.GetUserPublisherInternalData(request, (result) =>
            {
				// A Dictionary enumerates Keys and Values in the same order, so Data_Keys[i] pairs
				// with Data_Values[i]. For example, {gold: A, level: B} gives [gold, level] and
				// wrappers around [A, B].
				List<string> tempKeys = new List<string>(result.Data.Keys);
				Data_Keys.Values = tempKeys.ToArray();
				List<PlayFab.AdminModels.UserDataRecord> tempValues = new List<PlayFab.AdminModels.UserDataRecord>(result.Data.Values);
				WeltaLin.AdminModels.UserDataRecord[] tempSplitValues = new WeltaLin.AdminModels.UserDataRecord[tempValues.Count];
				for(int i = 0; i < tempValues.Count; i++)
				{
					// CreateInstance needs a ScriptableObject type, so each PlayFab record gets
					// its own new Unity-object wrapper that the object array can hold.
					tempSplitValues[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.UserDataRecord>();
					tempSplitValues[i].userDataRecord = tempValues[i];
				}
				Data_Values.Values = tempSplitValues;
				// Convert.ToInt32 throws OverflowException if the returned version exceeds
				// int.MaxValue.
				DataVersion.Value = Convert.ToInt32(result.DataVersion);
				if(log)
				{
					Debug.Log("PVUELog - Getting User Publisher Internal Data was successful!");
				}
				Finish();
			}, (errorCall) =>
            {
				// This logs even when log is off. Finish is not called, so the state stays active
				// unless errorEvent leads to a transition.
				Debug.Log("PVUELog - There was an error Getting User Publisher Internal Data! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			});
		}
	}
}
