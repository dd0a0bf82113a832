/*
 * Fetches one player's read-only publisher data with the PlayFab admin API, inside a PlayMaker
 * state action. OnEnter maps the inspector fields onto a GetUserDataRequest and sends it. The
 * success callback writes keys and wrapped records into parallel arrays, and copies the data
 * version and the returned player ID. It then finishes the state. The error callback records the
 * error text and fires errorEvent, leaving the state unfinished.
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
	[Tooltip("Retrieves the publisher-specific custom data for the user which can only be read by the client.")]
	public class PVUEActionsAdminGetUserPublisherReadOnlyData : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;
		[Tooltip("Specific keys to search for in the custom data.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray keys;
		[Tooltip("The version that currently exists according to the caller. The call will return the data for all of the keys if the version in the system is greater than this.")]
		public FsmInt ifChangedFromDataVersion;
		
		[ActionSection("Response Properties")]
		[Tooltip("PlayFab unique identifier of the user whose custom data is being returned. (Read Only)")]
		public FsmString thePlayfabID;
		[Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data. (Read Only)")]
		public FsmInt DataVersion;
		[Tooltip("User specific data for this title. Key (String) of Key-Value Pair (Read Only)")]
			[ArrayEditor(VariableType.String)]
			public FsmArray Data_Keys;
			
			[Tooltip("User specific data for this title. Value (UserDataRecord) of Key-Value Pair. Data stored for the specified user data key. (Read Only)")]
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
			List<string> newKeys = null;
			// If keys holds no elements, Keys stays null and no filter is sent. Otherwise Cast
			// copies every element and throws InvalidCastException on a non-string.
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
			PlayFabAdminAPI.GetUserPublisherReadOnlyData(request, (result) =>
            {
				// Keys and Values come from one Dictionary and enumerate in the same order, so the
				// two output arrays line up index by index. For example, {a: X, b: Y} yields [a,
				// b] and wrappers of [X, Y].
				List<string> tempKeys = new List<string>(result.Data.Keys);
				Data_Keys.Values = tempKeys.ToArray();
				List<PlayFab.AdminModels.UserDataRecord> tempValues = new List<PlayFab.AdminModels.UserDataRecord>(result.Data.Values);
				WeltaLin.AdminModels.UserDataRecord[] tempSplitValues = new WeltaLin.AdminModels.UserDataRecord[tempValues.Count];
				for(int i = 0; i < tempValues.Count; i++)
				{
					// A new ScriptableObject wrapper is created for every record, because the
					// object array holds Unity objects rather than PlayFab models.
					tempSplitValues[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.UserDataRecord>();
					tempSplitValues[i].userDataRecord = tempValues[i];
				}
				Data_Values.Values = tempSplitValues;
				// Convert.ToInt32 throws OverflowException if the version does not fit in an int.
				DataVersion.Value = Convert.ToInt32(result.DataVersion);
				// The ID comes from the response, not from the playfabID input.
				thePlayfabID.Value = result.PlayFabId;
				if(log)
				{
					Debug.Log("PVUELog - Getting User Publisher Read-Only Data was successful!");
				}
				Finish();
			}, (errorCall) =>
            {
				// This is logged whether or not log is set. The state is not finished here, so
				// only errorEvent moves it on.
				Debug.Log("PVUELog - There was an error Getting User Publisher Read-Only Data! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			});
		}
	}
}
