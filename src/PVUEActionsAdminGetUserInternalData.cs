/*
 * Fetches a user's internal custom data through the PlayFab Admin API and writes it to the same
 * output layout as a user data read. Keys go to Data_Keys and ScriptableObject-wrapped records to
 * Data_Values, plus the data version and the PlayFab id. The request object is the same
 * GetUserDataRequest type used for client-readable data; only the API method differs. Finish runs
 * after the outputs are set, while failure stores the error text and fires errorEvent.
 */
using UnityEngine;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;
using WeltaLin.AdminModels;
using System.Linq;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// This PlayMaker Action allows developers to get a user internal data.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Retrieves the title-specific custom data for the user which cannot be accessed by the client.")]
	public class PVUEActionsAdminGetUserInternalData : FsmStateAction
	{
		// Request Properties
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set.")]
		public FsmString playfabID;
		[Tooltip("Specific keys to search for in the custom user data.")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray keys;
		[Tooltip("The version that currently exists according to the caller. The call will return the data for all of the keys if the version in the system is greater than this.")]
		public FsmInt ifChangedFromDataVersion;
		
		// Response Properties
		[ActionSection("Response Properties")]
		[Tooltip("PlayFab unique identifier of the user whose custom data is being returned. (Read Only)")]
		public FsmString thePlayfabID;
		[Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data.. (Read Only)")]
		public FsmInt dataVersion;
		[Tooltip("User specific data for this title. Key (String)nof Key-Value Pair.(Read Only)")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray Data_Keys;
		[UIHint(UIHint.ScriptableObject)]
		[Tooltip("User specific data for this title. Value (UserDataRecord) of Key-Value Pair. (Read Only)")]
		[ArrayEditor(typeof(WeltaLin.AdminModels.UserDataRecord), "", 0, 0, 65536)]
		public FsmArray Data_Values;
		
		// Miscellaneous Properties
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		// Initialize
		public override void OnEnter()
		{
			// Request Properties
			List<string> keyList = new List<string>(keys.Values.Cast<string>());
			// Built from the general user data request type; the key list above fails with
			// InvalidCastException if any element of keys is not a string.
			GetUserDataRequest request = new GetUserDataRequest ();
			request.Keys = keyList;
			request.PlayFabId = playfabID.Value;
			// A negative FsmInt makes Convert.ToUInt32 throw OverflowException here, so nothing is
			// sent and no callback runs.
			request.IfChangedFromDataVersion = System.Convert.ToUInt32(ifChangedFromDataVersion.Value);

			// Make the actual PlayFab API call.
			PlayFabAdminAPI.GetUserInternalData(request, result =>
			{
				// Response Properties
				List<string> resultKeys = new List<string>(result.Data.Keys);
				// Dictionary Keys and Values enumerate in the same order, so index i of Data_Keys
				// and Data_Values belong to one entry; an empty result gives two empty arrays.
				Data_Keys.Values = resultKeys.ToArray();

				List<PlayFab.AdminModels.UserDataRecord> resultValues = new List<PlayFab.AdminModels.UserDataRecord>(result.Data.Values);
				WeltaLin.AdminModels.UserDataRecord[] tempResultValues = new WeltaLin.AdminModels.UserDataRecord[resultValues.Count];
				for (int i = 0; i < resultValues.Count; i++)
				{
					tempResultValues[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.UserDataRecord>();
					tempResultValues[i].userDataRecord = resultValues[i];
				}
				Data_Values.Values = tempResultValues;
				
				// Convert.ToInt32 throws OverflowException if the unsigned version exceeds
				// int.MaxValue, after the two arrays have been written but before thePlayfabID and
				// Finish.
				dataVersion.Value = System.Convert.ToInt32(result.DataVersion);
				
				if (log) { Debug.Log("PVUELog - Getting User Internal Data was successful!"); }
				thePlayfabID.Value = result.PlayFabId;
				Finish();
			}, errorCall => {
				// Logged regardless of the log flag, and Finish is not called on this path.
				Debug.Log("PVUELog - There was an error Getting User Internal Data! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
				}
			);
		}	
	}
}
