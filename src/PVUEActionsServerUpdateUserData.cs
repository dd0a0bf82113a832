/*
 * Writes and deletes title-specific custom key-value data for one PlayFab user in a single server
 * call, from a PlayMaker state. On entry, OnEnter pairs Data_Keys with Data_Values by index into a
 * dictionary, collects KeysToRemove into a list, and sends both with the chosen permission through
 * PlayFabServerAPI.UpdateUserData. The reply arrives asynchronously. Success stores the new data
 * version and finishes the action, and failure stores the error text and sends errorEvent.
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
    [Tooltip ("Creates and updates the title-specific custom data for the user which is readable and writable by the client.")]
	public class PVUEActionsServerUpdateUserData : FsmStateAction 
	{
        [ActionSection ("Request Properties")]
		[RequiredField]
		[Tooltip ("Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set.")]
		public FsmString playfabID;
		[ArrayEditor(VariableType.String)]
		[Tooltip ("User specific data for this title. Key of Key-Value Pair. Note that keys are trimmed of whitespace, are limited in size, and may not begin with a '!' character.")]
		public FsmArray Data_Keys;
		[ArrayEditor(VariableType.String)]
        [Tooltip("User specific data for this title. Value of Key-Value Pair. Data stored for the specified user data key.")]
		public FsmArray Data_Values;
        [ArrayEditor(VariableType.String)]
        [Tooltip("User specific data for this title. Value of Key-Value Pair. Timestamp for when this data was last updated.")]
        public FsmArray KeysToRemove;
        [Tooltip("Permission to be applied to all user data keys written in this request. Defaults to 'private' if not set.")]
        public UserDataPermission Permission;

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
            // Keys and values are matched by position, so key 0 goes with value 0. Data_Values
            // needs at least as many entries as Data_Keys or indexing throws
            // IndexOutOfRangeException, and extra values are ignored.
            Dictionary<string,string> userDataDict = new Dictionary<string, string>();
            for(var i = 0; i < Data_Keys.Values.Length; i++)
            {
                // Dictionary.Add throws on a repeated key, and on a null key, which 'as string'
                // yields for a non-string element. Either way OnEnter stops before any request is
                // sent.
                userDataDict.Add((Data_Keys.Values[i] as string), (Data_Values.Values[i] as string));                
            }

            // An empty KeysToRemove array sends an empty list, so no keys are deleted.
            List<string> toRemove = new List<string>();
            for (var i = 0; i < KeysToRemove.Values.Length; i++)
            {
                toRemove.Add((KeysToRemove.Values[i] as string));
            }
            
            // Permission is passed exactly as set in the inspector.
            var request = new UpdateUserDataRequest
            {
                PlayFabId = playfabID.Value,
                Data = userDataDict,
                KeysToRemove = toRemove,
                Permission = Permission
            };


            PlayFabServerAPI.UpdateUserData(request, result => 
            {
                // Convert.ToInt32 throws OverflowException if the version is above Int32.MaxValue.
                dataVersion.Value = System.Convert.ToInt32(result.DataVersion);
                if (log == true)
                {
                    UnityEngine.Debug.Log ("PVUELog - Updating User Data was successful (Server)!");
                }
                Finish();
            }, errorCall => 
            {
                // Errors are always logged, whatever log is set to.
                UnityEngine.Debug.Log ("PVUELog - There was an error Updating User Data (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // Finish is not called here, so the state leaves only through the transition
                // errorEvent leads to.
                Fsm.Event(errorEvent);
            });
		}
	}
}
