/*
 * Reads one player's client-readable and writable publisher data through the PlayFab admin API, as
 * a PlayMaker state action. OnEnter turns the inspector fields into a GetUserDataRequest and sends
 * it. On success, the returned dictionary is spread over a key array and an array of wrapped
 * records in matching order. The data version is copied out and the state finishes. On failure,
 * the error text is stored and errorEvent fires without finishing.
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
	[Tooltip("Retrieves the publisher-specific custom data for the user which is readable and writable by the client.")]
	public class PVUEActionsAdminGetUserPublisherData : FsmStateAction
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
        [Tooltip("User specific data for this title. Key (String) of Key-Value Pair (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray Data_Keys;
        
        [Tooltip("User specific data for this title. Value (UserDataRecord) of Key-Value Pair. Data stored for the specified user data key. (Read Only)")]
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
			// An empty keys array leaves Keys null, so the request sends no filter. A non-empty
			// array is copied into a list, and Cast throws InvalidCastException for any element
			// that is not a string.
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
			PlayFabAdminAPI.GetUserPublisherData(request, (result) =>
            {
				// Keys and Values of one Dictionary enumerate in the same order, which keeps index
				// i of Data_Keys and Data_Values on the same entry. For example, three returned
				// entries give two arrays of length three.
				List<string> tempKeys = new List<string>(result.Data.Keys);
				Data_Keys.Values = tempKeys.ToArray();
				List<PlayFab.AdminModels.UserDataRecord> tempValues = new List<PlayFab.AdminModels.UserDataRecord>(result.Data.Values);
				WeltaLin.AdminModels.UserDataRecord[] tempSplitValues = new WeltaLin.AdminModels.UserDataRecord[tempValues.Count];
				for(int i = 0; i < tempValues.Count; i++)
				{
					// This is a fresh ScriptableObject per record, holding the PlayFab record in
					// userDataRecord so the Unity object array can store it.
					tempSplitValues[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.UserDataRecord>();
					tempSplitValues[i].userDataRecord = tempValues[i];
				}
				Data_Values.Values = tempSplitValues;
				// The version is narrowed to int, and Convert.ToInt32 throws OverflowException
				// above int.MaxValue.
				DataVersion.Value = Convert.ToInt32(result.DataVersion);
				if(log)
				{
					Debug.Log("PVUELog - Getting User Publisher Data was successful!");
				}
				Finish();
			}, (errorCall) =>
            {
				// The error is logged regardless of the log flag. Without Finish, the state only
				// leaves through errorEvent.
				Debug.Log("PVUELog - There was an error Getting User Publisher Data! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			});
		}
	}
}
