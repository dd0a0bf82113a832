/*
 * Maps Steam profile IDs to PlayFab IDs through PlayFab's server GetPlayFabIDsFromSteamIDs call.
 * The string array steamStringIDs is copied into a List<string> for the request. Each
 * SteamPlayFabIdPair in the response is put into a newly created ScriptableObject wrapper, and the
 * wrappers replace the contents of data before Finish. An error instead stores its text in error
 * and fires errorEvent.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using System.Collections.Generic;
namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// P-VUE - PlayFab Visual Unity Extensions
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves the unique PlayFab identifiers for the given set of Steam identifiers. The Steam identifiers are the profile IDs for the user accounts, available as SteamId in the Steamworks Community API calls.")]
    public class PVUEActionsServerGetPlayfabIDsFromSteamIDs : FsmStateAction
    {
        /// <summary>
        /// This input has no RequiredField mark, so the editor does not insist on it; an empty
        /// array sends an empty list.
        /// </summary>
        [ActionSection("Request Properties")]

        [Tooltip("Array of unique Steam identifiers (Steam profile IDs) for which the title needs to get PlayFab identifiers.")]
        [ArrayEditor(VariableType.String)]
        public FsmArray steamStringIDs;
        
        [ActionSection("Response Properties")]

        [Tooltip("Mapping of Steam identifiers to PlayFab identifiers.. (Read Only)")]
        [ArrayEditor(typeof(WeltaLin.ServerModels.SteamPlayFabIdPair))]
        public FsmArray data;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log = false;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// Called when the action is first initialized.
        /// </summary>
        public override void OnEnter()
        {
            var convertedSteamStringIds = new List<string>();

            // Each element goes through as string, so a non-string element becomes a null entry in
            // the request instead of causing an exception.
            for (var i = 0; i < steamStringIDs.Values.Length; i++)
            {
                convertedSteamStringIds.Add(steamStringIDs.Values[i] as string);
            }

            var request = new GetPlayFabIDsFromSteamIDsRequest
            {
                SteamStringIDs = convertedSteamStringIds
            };
            
            PlayFabServerAPI.GetPlayFabIDsFromSteamIDs(request, result =>
            {
                // One slot per returned pair, filled in response order; two matched IDs, for
                // example, produce a two-element data array.
                var newPlayFabIDsFromSteamIDs = new WeltaLin.ServerModels.SteamPlayFabIdPair[result.Data.Count];
                for (var i = 0; i < result.Data.Count; i++)
                {
                    newPlayFabIDsFromSteamIDs[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.ServerModels.SteamPlayFabIdPair>();
                    newPlayFabIDsFromSteamIDs[i].steamPlayFabIdPair = result.Data[i];
                }
                // The previous contents of data are dropped, not merged with the new pairs.
                data.Values = newPlayFabIDsFromSteamIDs;
                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Getting Playfab IDs from Steam IDs was successful!");
                }
                Finish();
            }, errorCallback =>
            {
                // Logged regardless of log; data is left unchanged when the call fails.
                UnityEngine.Debug.Log("PVUELog - There was an error Getting Playfab IDs from Steam IDs! The error is: '" + errorCallback.Error +"'!");
                error.Value = errorCallback.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
