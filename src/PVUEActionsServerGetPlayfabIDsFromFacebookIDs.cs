/*
 * Looks up PlayFab IDs for a set of Facebook IDs through PlayFab's server
 * GetPlayFabIDsFromFacebookIDs call. OnEnter copies the string array into a List<string> and sends
 * it. On success each returned FacebookPlayFabIdPair is wrapped in a new ScriptableObject so the
 * results can be stored in the data array. Finish runs after data is written; a failure writes
 * error and fires errorEvent instead.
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
    [Tooltip("Retrieves the unique PlayFab identifiers for the given set of Facebook identifiers.")]
    public class PVUEActionsServerGetPlayfabIDsFromFacebookIDs : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Array of unique Facebook identifiers for which the title needs to get PlayFab identifiers.")]
        [ArrayEditor(VariableType.String)]
        public FsmArray facebookIDs;
        
        [ActionSection("Response Properties")]

        [Tooltip("Mapping of Facebook identifiers to PlayFab identifiers. (Read Only)")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ServerModels.FacebookPlayFabIdPair))]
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
            var convertedFacebookIds = new List<string>();

            // Elements are converted with as string, so any element that is not a string is sent
            // as null rather than throwing; an empty array sends an empty list.
            for (var i = 0; i < facebookIDs.Values.Length; i++)
            {
                convertedFacebookIds.Add(facebookIDs.Values[i] as string);
            }

            var request = new GetPlayFabIDsFromFacebookIDsRequest
            {
                FacebookIDs = convertedFacebookIds
            };
            
            PlayFabServerAPI.GetPlayFabIDsFromFacebookIDs(request, result =>
            {
                // Sized from the response count, and slot i wraps result.Data[i]; a response with
                // three pairs gives a three-element array.
                var newPlayFabIDsFromFacebookIDs = new WeltaLin.ServerModels.FacebookPlayFabIdPair[result.Data.Count];
                
                for (var i = 0; i < result.Data.Count; i++)
                {
                    newPlayFabIDsFromFacebookIDs[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.ServerModels.FacebookPlayFabIdPair>();
                    newPlayFabIDsFromFacebookIDs[i].facebookPlayFabIdPair = result.Data[i];
                }

                // Replaces the whole array on every success rather than adding to it.
                data.Values = newPlayFabIDsFromFacebookIDs;
                
                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Getting Playfab IDs From Facebook IDs was successful!");
                }
                Finish();
            }, errorCallback =>
            {
                // Always logged; data keeps its earlier value on this path.
                UnityEngine.Debug.Log("PVUELog - There was an error Getting Playfab IDs From Facebook IDs! The error is: '" + errorCallback.Error +"'!");
                error.Value = errorCallback.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
