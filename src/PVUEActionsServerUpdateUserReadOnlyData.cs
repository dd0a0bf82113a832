/*
 * Writes and deletes a user's title-specific read-only data through the PlayFab server API from a
 * PlayMaker state. OnEnter pairs Data_Keys and Data_Values by position into a dictionary, gathers
 * the keys to delete into a list, and sends both with the chosen permission through
 * UpdateUserReadOnlyData. Control returns right after the request is sent. The success callback
 * stores the new data version and finishes, and the error callback stores the error text and sends
 * errorEvent.
 */
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip ("Updates the title-specific custom data for the user which can only be read by the client.")]
	public class PVUEActionsServerUpdateUserReadOnlyData : FsmStateAction 
	{
        [ActionSection ("Request Properties")]
		[RequiredField]
		[Tooltip ("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;
		[ArrayEditor(VariableType.String)]
		[Tooltip ("User specific data for this title. Key (String) of Key-Value Pair. Note that keys are trimmed of whitespace, are limited in size, and may not begin with a '!' character.")]
		public FsmArray Data_Keys;
		[ArrayEditor(VariableType.String)]
        [Tooltip("User specific data for this title. Value (String) of Key-Value Pair. Data stored for the specified user data key.")]
		public FsmArray Data_Values;
        [ArrayEditor(VariableType.String)]
        [Tooltip("User specific data for this title. Value of Key-Value Pair. Timestamp for when this data was last updated.")]
        public FsmArray KeysToRemove;
        [Tooltip("Permission to be applied to all user data keys written in this request. Defaults to 'private' if not set.")]
        public UserDataPermission permission;

        [ActionSection ("Response Properties")]
		[Tooltip ("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data. (Read Only)")]
		public FsmInt dataVersion;

        [ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
            // Position i in Data_Keys is paired with position i in Data_Values. Data_Values must
            // be at least as long as Data_Keys or IndexOutOfRangeException is thrown, and surplus
            // values are skipped.
            Dictionary<string,string> userDataDict = new Dictionary<string, string>();
            for(var i = 0; i < Data_Keys.Values.Length; i++)
            {
                // A duplicate key throws ArgumentException. A non-string key turns into null
                // through 'as string' and throws ArgumentNullException. Both stop OnEnter before
                // the request is made.
                userDataDict.Add((Data_Keys.Values[i] as string), (Data_Values.Values[i] as string));                
            }

            // An empty removal array yields an empty list, so no keys are deleted.
            List<string> toRemove = new List<string>();
            for (var i = 0; i < KeysToRemove.Values.Length; i++)
            {
                toRemove.Add((KeysToRemove.Values[i] as string));
            }
            
            // The same request type as title user data is used, so the API method below determines
            // that read-only data is written.
            var request = new UpdateUserDataRequest
            {
                PlayFabId = playfabID.Value,
                Data = userDataDict,
                KeysToRemove = toRemove,
                Permission = permission
            };


            PlayFabServerAPI.UpdateUserReadOnlyData(request, result => 
            {
                // Convert.ToInt32 raises OverflowException if the version is above Int32.MaxValue.
                dataVersion.Value = System.Convert.ToInt32(result.DataVersion);
                if (log == true)
                {
                    UnityEngine.Debug.Log ("PVUELog - Updating User Read-Only Data was successful (Server)!");
                }
                Finish();
            }, errorCall => 
            {
                // Errors are logged whether or not log is enabled.
                UnityEngine.Debug.Log ("PVUELog - There was an error Updating User Read-Olny Data (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // Finish is not called on failure, so the state moves on only through the
                // transition attached to errorEvent.
                Fsm.Event(errorEvent);
            });
		}
	}
}
