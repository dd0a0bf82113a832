/*
 * A PlayMaker state action that writes and deletes a character's read-only custom data through the
 * PlayFab server API's UpdateCharacterReadOnlyData call when its state is entered. It builds a
 * dictionary from the index-paired Data_Keys and Data_Values arrays and a list from KeysToRemove.
 * It sends both, with permission, as an UpdateCharacterDataRequest. On success it stores
 * dataVersion and finishes. On failure it logs, records the error code's name in error and fires
 * errorEvent without finishing.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using PlayFab;
using PlayFab.ServerModels;

using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Creates and updates the title-specific custom data for the user's character which is readable and writable by the client.")]
	public class PVUEActionsServerUpdateCharacterReadOnlyData : FsmStateAction
	{
		[ActionSection ("Request Properties")]

		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed..")]
		[RequiredField]
		public FsmString playfabID;

		[Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
		[RequiredField]
		public FsmString characterID;

		[ArrayEditor(VariableType.String)]
		[Tooltip("User specific data for this title. Key of Key-Value Pair. Note that keys are trimmed of whitespace, are limited in size, and may not begin with a '!' character.")]
		public FsmArray Data_Keys; //Dictionary<string, string> Data

		[ArrayEditor(VariableType.String)]
		[Tooltip("User specific data for this title. Value of Key-Value Pair. Data stored for the specified user data key.")]
		public FsmArray Data_Values; //Dictionary<string, string> Data

		[ArrayEditor(VariableType.String)]
		[Tooltip("Optional list of Data-keys to remove from UserData. Some SDKs cannot insert null-values into Data due to language constraints. Use this to delete the keys directly.")]
		public FsmArray KeysToRemove; //List<string> KeysToRemove

		[Tooltip("Permission to be applied to all user data keys written in this request. Defaults to 'private' if not set.")]
		public UserDataPermission permission;

		[ActionSection ("Response Properties")]

		[Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data. (Read Only)")]
		public FsmInt dataVersion;

		[ActionSection ("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		/// <summary>
		/// Gives permission the value Private; the other fields are left unchanged.
		/// </summary>
		public override void Reset()
		{
			permission = UserDataPermission.Private;
		}

		public override void OnEnter()
		{
			Dictionary<string, string> dataDict = new Dictionary<string, string> ();
			// Builds the data dictionary by index. Data_Values must be at least as long as
			// Data_Keys, and keys must be unique and non-null, because Dictionary.Add throws
			// otherwise. For example, keys ["rank","tier"] and values ["3","gold"] become
			// {"rank":"3","tier":"gold"}.
			for (int i = 0; i < Data_Keys.Values.Length; i++) {
				dataDict.Add (Data_Keys.Values [i] as string, Data_Values.Values[i] as string);
			}

			// KeysToRemove is copied entry by entry, and an empty array yields an empty list
			// rather than null.
			List<string> remKeys = new List<string> ();
			for (int i = 0; i < KeysToRemove.Values.Length; i++) {
				remKeys.Add(KeysToRemove.Values[i] as string);
			}

			UpdateCharacterDataRequest request = new UpdateCharacterDataRequest {
				PlayFabId = playfabID.Value,
				CharacterId = characterID.Value,
				Data = dataDict,
				KeysToRemove = remKeys,
				Permission = permission,
			};
			PlayFabServerAPI.UpdateCharacterReadOnlyData (request,
				(result) => {
					// Convert.ToInt32 throws OverflowException if the returned unsigned
					// DataVersion is larger than int.MaxValue.
					dataVersion.Value = Convert.ToInt32 (result.DataVersion);

					if(log) {Debug.Log ("PVUELog - Updating Character Read Only Data was successful (Server)!");}
					Finish ();
				},
				(errorCall) => {
					Debug.Log ("PVUELog - There was an error Updating Character Read Only Data (Server)! The error is: '" + errorCall.Error + "'!");
					error.Value = errorCall.Error.ToString ();
					Fsm.Event (errorEvent);
				});
		}
	}
}
