/*
 * Runs PlayFab's server-side read of publisher-level data that the client can only read, as a
 * PlayMaker action. OnEnter sends a key list only when keys has entries, builds a
 * GetUserDataRequest with the user id and known version, and calls
 * PlayFabServerAPI.GetUserPublisherReadOnlyData. The result arrives asynchronously. On success,
 * the response fills the user id, the data version, and parallel key and record arrays, then the
 * action finishes. On error, the text is saved and errorEvent is sent.
 */
using System.Collections.Generic;
using UnityEngine;
using PlayFab;
using HutongGames.PlayMaker;
using WeltaLin.ServerModels;
using System;
using System.Linq;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// The category attribute lists this action with the other server actions in the PlayMaker
	/// browser.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Retrieves the publisher-specific custom data for the user which can only be read by the client.")]
	public class PVUEActionsServerGetUserPublisherReadOnlyData : FsmStateAction
	{
        /// <summary>
        /// playfabID, keys, ifChangedFromDataVersion For Request
        /// </summary>
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;

        /// <summary>
        /// When the array is empty, the request carries a null key list rather than an empty one.
        /// </summary>
        [Tooltip("Specific keys to search for in the custom data.")]
        [ArrayEditor(VariableType.String)]
        public FsmArray keys;

        /// <summary>
        /// Must be 0 or greater, because the request takes it as unsigned.
        /// </summary>
        [Tooltip("The version that currently exists according to the caller. The call will return the data for all of the keys if the version in the system is greater than this.")]
        public FsmInt ifChangedFromDataVersion;


        /// <summary>
        /// thePlayfabID, DataVersion, Data_Keys, Data_Values
        /// </summary>
        [ActionSection("Response Properties")]

        [Tooltip("PlayFab unique identifier of the user whose custom data is being returned. (Read Only)")]
        public FsmString thePlayfabID;

        /// <summary>
        /// Holds the response version after conversion to a signed int.
        /// </summary>
        [Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data. (Read Only)")]
        public FsmInt DataVersion;

        /// <summary>
        /// Aligned with Data_Values: index i here names record i there.
        /// </summary>
        [Tooltip("User specific data for this title. Key (String) of Key-Value Pair (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray Data_Keys;

        /// <summary>
        /// Replaced on each success by newly created wrapper instances.
        /// </summary>
        [UIHint(UIHint.Variable)]
        [Tooltip("User specific data for this title. Value (UserDataRecord) of Key-Value Pair. Data stored for the specified user data key. (Read Only)")]
        [ArrayEditor(typeof(UserDataRecord))]
        public FsmArray Data_Values;


        /// <summary>
        /// error, log, errorEvent
        /// </summary>
        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        /// <summary>
        /// Controls only the success message; the error message is always logged.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        /// <summary>
        /// Fired after error is filled, so the receiving state can read the text.
        /// </summary>
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;


        /// <summary>
        /// OnEnter Start
        /// </summary>
        public override void OnEnter()
        {
            // Null unless keys has at least one entry. For example, zero entries send no list,
            // while three entries send three keys.
            List<string> needKeys = null;
            if (keys.Values.Length > 0)
            {
                // The array must hold strings; any other element makes the cast throw.
                needKeys = new List<string>(keys.Values.Cast<string>());
            }

            // Convert.ToUInt32 throws OverflowException for a negative version, so nothing is sent
            // then; 0 stays 0.
            var request = new PlayFab.ServerModels.GetUserDataRequest
            {
                Keys = needKeys,
                PlayFabId = playfabID.Value,
                IfChangedFromDataVersion = Convert.ToUInt32(ifChangedFromDataVersion.Value)
            };

            // The call does not wait for the server, and one of the two lambdas handles the reply.
            PlayFabServerAPI.GetUserPublisherReadOnlyData(request, result =>
            {
                // Keys and Values of the same dictionary enumerate in matching order, keeping the
                // key array and the record array paired.
                List<string> localData_Keys = new List<string>(result.Data.Keys);
                Data_Keys.Values = localData_Keys.ToArray();

                List<PlayFab.ServerModels.UserDataRecord> localData_Values = new List<PlayFab.ServerModels.UserDataRecord>(result.Data.Values);
                // Each PlayFab record is placed in its own new UserDataRecord. For example, two
                // returned keys give two wrappers in the same order.
                UserDataRecord[] needed_Data_Values = new UserDataRecord[localData_Values.Count];
                for (int i = 0; i < localData_Values.Count; i++)
                {
                    needed_Data_Values[i] = ScriptableObject.CreateInstance<UserDataRecord>();
                    needed_Data_Values[i].userDataRecord = localData_Values[i];
                }
                Data_Values.Values = needed_Data_Values;

                // Convert.ToInt32 throws when the version is above Int32.MaxValue.
                DataVersion.Value = Convert.ToInt32(result.DataVersion);
                thePlayfabID.Value = result.PlayFabId;

                // Outputs are complete before Finish ends the action.
                if (log)
                {
                    Debug.Log("PVUELog - Getting User Publisher Read-Only Data was successful (Server)!");
                }

                //Finish
                Finish();
            }, errorCall =>
            {
                // The error is logged even with log off, and the state is left through errorEvent
                // rather than Finish.
                Debug.Log("PVUELog - There was an error Getting User Publisher Read-Only Data (Server)! The error is: '" + errorCall.Error + "'!");
                //Errors Gave
                error.Value = errorCall.Error.ToString();

                //Finish using fsM State Machine to State Error
                Fsm.Event(errorEvent);
            });
        }
    }
}
