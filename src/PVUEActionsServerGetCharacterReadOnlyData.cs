/*
 * A PlayMaker state action that reads a character's read-only custom data through the PlayFab
 * server API's GetCharacterReadOnlyData call when its state is entered. Here both playfabID and
 * characterID are marked as required fields. The success callback turns the returned key-to-record
 * dictionary into the parallel Data_Keys and Data_Values arrays, copies the character ID and data
 * version back, and then calls Finish. The error callback logs, records the error code's name in
 * error and fires errorEvent without finishing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using PlayFab;
using PlayFab.ServerModels;

using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Retrieves the title-specific custom data for the character which can only be read by the client.")]
	public class PVUEActionsServerGetCharacterReadOnlyData : FsmStateAction
	{
		[ActionSection ("Request Properties")]

		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed..")]
		[RequiredField]
		public FsmString playfabID;

		[Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
		[RequiredField]
		public FsmString characterID;

		[ArrayEditor(VariableType.String)]
		[Tooltip("Specific keys to search for in the custom user data.")]
		public FsmArray keys;

		[Tooltip("The version that currently exists according to the caller. The call will return the data for all of the keys if the version in the system is greater than this.")]
		public FsmInt ifChangedFromDataVersion;

		[ActionSection ("Response Properties")]

		[Tooltip("Unique PlayFab assigned ID for a specific character owned by a user. (Read Only)")]
		public FsmString characterIDResponse;

		[ArrayEditor(VariableType.String)]
		[Tooltip("Statistics to be updated with the provided values. Key (String) of Key-Value Pair (Read Only)")]
		public FsmArray Data_Keys; //Dictionary<string, UserDataRecord> Data_Keys

		[ArrayEditor(typeof(WeltaLin.ServerModels.UserDataRecord))]
		[Tooltip("User specific data for this title. Value (UserDataRecord) of Key-Value Pair. Data stored for the specified user data key. (Read Only)")]
		[UIHint(UIHint.Variable)]
		public FsmArray Data_Values;

		[Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data.. (Read Only)")]
		public FsmInt dataVersion;

		[ActionSection ("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			// An empty keys array leaves Keys null instead of sending an empty list. Array
			// elements that are not strings turn into null through the as-cast.
			List<string> keysConverted = null;
			if (keys.Values.Length > 0) {
				keysConverted = keys.Values.Select (k => k as string).ToList ();
			}

			// This call shares GetCharacterDataRequest with the other character reads. A negative
			// ifChangedFromDataVersion makes Convert.ToUInt32 throw OverflowException before
			// anything is sent.
			GetCharacterDataRequest request = new GetCharacterDataRequest {
				CharacterId = characterID.Value,
				PlayFabId = playfabID.Value,
				Keys = keysConverted,
				IfChangedFromDataVersion = Convert.ToUInt32(ifChangedFromDataVersion.Value),
			};
			PlayFabServerAPI.GetCharacterReadOnlyData (request,
				(result) => {
					characterIDResponse.Value = result.CharacterId;

					// The pairing depends on Keys and Values of one dictionary enumerating in the
					// same order. For example, {"gold": r1} gives Data_Keys ["gold"] and
					// Data_Values [wrapper(r1)].
					List<string> keysConvertedBack = new List<string>(result.Data.Keys);
					Data_Keys.Values = keysConvertedBack.ToArray ();

					List<UserDataRecord> valuesConverted = new List<UserDataRecord>(result.Data.Values);
					WeltaLin.ServerModels.UserDataRecord[] valuesConvertedBack = new WeltaLin.ServerModels.UserDataRecord[result.Data.Count];
					for (int i = 0; i < valuesConverted.Count; i++) {
						// A new ScriptableObject wrapper is created for each record on every
						// successful call, and its userDataRecord field holds the PlayFab record.
						valuesConvertedBack[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.UserDataRecord> ();
						valuesConvertedBack [i].userDataRecord = valuesConverted [i];
					}
					Data_Values.Values = valuesConvertedBack;

					// Convert.ToInt32 throws OverflowException if the unsigned DataVersion is
					// above 2147483647.
					dataVersion.Value = Convert.ToInt32 (result.DataVersion);

					if(log) {Debug.Log ("PVUELog - Getting Character Read Only Data was successful (Server)!");}
					Finish ();
				},
				(errorCall) => {
					Debug.Log ("PVUELog - There was an error Getting Character Read Only Data (Server)! The error is: '" + errorCall.Error + "'!");
					error.Value = errorCall.Error.ToString ();
					Fsm.Event (errorEvent);
				});
		}
	}
}
