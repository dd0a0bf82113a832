/*
 * Fetches one player's read-only title data through the PlayFab admin API, as a PlayMaker state
 * action. OnEnter copies the key list, the player ID and the version threshold into a
 * GetUserDataRequest and sends it. The success callback fills parallel key and wrapped-record
 * arrays, then stores the data version and the returned player ID before finishing. The error
 * callback stores the error text and fires errorEvent without finishing.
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
	[Tooltip("Retrieves the title-specific custom data for the user which can only be read by the client.")]
	public class PVUEActionsAdminGetUserReadOnlyData : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set.")]
		public FsmString playfabID;
		[Tooltip("Specific keys to search for in the custom user data.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray keys;
		[Tooltip("The version that currently exists according to the caller. The call will return the data for all of the keys if the version in the system is greater than this.")]
		public FsmInt ifChangedFromDataVersion;
		
		[ActionSection("Response Properties")]
		[Tooltip("PlayFab unique identifier of the user whose custom data is being returned. (Read Only)")]
		public FsmString thePlayfabID;
		[Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data.. (Read Only)")]
		public FsmInt dataVersion;
		[Tooltip("User specific data for this title. Key (String) of Key-Value Pair.(Read Only)")]
		[ArrayEditor(VariableType.String)]
		public FsmArray Data_Keys;
		
		[Tooltip("User specific data for this title. Value (UserDataRecord) of Key-Value Pair. (Read Only)")]
		[ArrayEditor(typeof(WeltaLin.AdminModels.UserDataRecord))]
		[UIHint(UIHint.Variable)]
		public FsmArray Data_Values;
		
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter()
		{
			// The list is always built here, so an empty keys array sends an empty list rather
			// than null. Cast throws InvalidCastException for any element that is not a string.
			List<string> newKeys = new List<string>(keys.Values.Cast<string>());
			var request = new PlayFab.AdminModels.GetUserDataRequest()
			{
				Keys = newKeys,
				PlayFabId = playfabID.Value,
				IfChangedFromDataVersion = Convert.ToUInt32(ifChangedFromDataVersion.Value)
			};
			PlayFabAdminAPI.GetUserReadOnlyData(request, (result) =>
            {
				// Both arrays come from the same Dictionary, whose Keys and Values enumerate in
				// matching order. Data_Keys[i] therefore names the record wrapped in
				// Data_Values[i].
				List<string> tempKeys = new List<string>(result.Data.Keys);
				Data_Keys.Values = tempKeys.ToArray();
				List<PlayFab.AdminModels.UserDataRecord> tempValues = new List<PlayFab.AdminModels.UserDataRecord>(result.Data.Values);
				WeltaLin.AdminModels.UserDataRecord[] tempSplitValues = new WeltaLin.AdminModels.UserDataRecord[tempValues.Count];
				for(int i = 0; i < tempValues.Count; i++)
				{
					// Each PlayFab record is held in its own new ScriptableObject so the Unity
					// object array can carry it.
					tempSplitValues[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.UserDataRecord>();
					tempSplitValues[i].userDataRecord = tempValues[i];
				}
				Data_Values.Values = tempSplitValues;
				// Convert.ToInt32 throws OverflowException when the returned version exceeds
				// int.MaxValue.
				dataVersion.Value = Convert.ToInt32(result.DataVersion);
				// The ID is copied from the response, separate from the requested playfabID.
				thePlayfabID.Value = result.PlayFabId;
				if(log)
				{
					Debug.Log("PVUELog - Getting User Data was successful!");
				}
				Finish();
			}, (errorCall) =>
            {
				// This logs even when log is off. Finish is skipped, so the state exits only
				// through errorEvent.
				Debug.Log("PVUELog - There was an error Getting User Data! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			});
		}
	}
}
