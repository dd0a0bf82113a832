/*
 * Retrieves the configuration of several Random Result Tables through the PlayFab server API, for
 * a PlayMaker state. OnEnter gathers the plain string value of each entry in tableIDs, sends the
 * request with the optional catalog version and waits for a callback. On success the returned
 * dictionary is split into parallel arrays: table IDs go into Tables_Keys, and each table listing,
 * wrapped in a WeltaLin ScriptableObject, goes into Tables_Values. After that the action finishes.
 * On error, error is set and errorEvent fires.
 */
using System;
using System.Linq;
using HutongGames.PlayMaker;
using System.Collections.Generic;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves the configuration information for the specified random results tables for the title, including all ItemId values and weights.")]

    public class PVUEActionsServerGetRandomResultTables : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [Tooltip("Specifies the catalog version that should be used to retrieve the Random Result Tables. If unspecified, uses default/primary catalog.")]
        public FsmString catalogVersion;

        [RequiredField]
        [Tooltip("The unique identifier of the Random Result Table to use.")]
        public FsmString[] tableIDs;

        [ActionSection("Response Properties")]

        [Tooltip("Array of random result tables currently available. Key (String) of Key-Value Pair (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray Tables_Keys;

        [Tooltip("Array of random result tables currently available. Value (RandomResultTableListing) of Key-Value Pair. Data stored for the specified user data key. (Read Only)")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ServerModels.RandomResultTableListing))]
        public FsmArray Tables_Values;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            //RESOURCE: https://api.playfab.com/documentation/server/method/GetRandomResultTables
            //LINK REFERENCE: https://api.playfab.com/documentation/server/method/GetRandomResultTables
            //Getting Array of Tables as List<String>
            List<string> myTableIDs_Array = new List<string>();
            // Copies each FsmString's value in inspector order. Duplicates are kept, and an empty
            // tableIDs array sends an empty list.
            for (int i = 0; i < tableIDs.Length; i++)
            {
                myTableIDs_Array.Add(tableIDs[i].Value);
            }

            PlayFab.ServerModels.GetRandomResultTablesRequest theRequest = new PlayFab.ServerModels.GetRandomResultTablesRequest
            {
                CatalogVersion = catalogVersion.Value,
                TableIDs = myTableIDs_Array
            };

            PlayFab.PlayFabServerAPI.GetRandomResultTables(theRequest, (PlayFab.ServerModels.GetRandomResultTablesResult result) =>
            {
                // Both lists come from the same dictionary, so Tables_Keys[i] is the ID of the
                // listing in Tables_Values[i]. For example, two tables returned give two keys and
                // two wrappers at matching indices. The order follows the dictionary, not the
                // order of tableIDs.
                List<string> myResultKeys = new List<string>(result.Tables.Keys);
                Tables_Keys.Values = myResultKeys.ToArray();

                List<PlayFab.ServerModels.RandomResultTableListing> myRRTLValues = new List<PlayFab.ServerModels.RandomResultTableListing>(result.Tables.Values);
                // The array is sized to the returned table count, and every listing gets a new
                // ScriptableObject each time the call succeeds.
                WeltaLin.ServerModels.RandomResultTableListing[] randomResultTableListing = new WeltaLin.ServerModels.RandomResultTableListing[myRRTLValues.Count];
                for (int i = 0; i < myRRTLValues.Count; i++)
                {
                    randomResultTableListing[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.ServerModels.RandomResultTableListing>();
                    randomResultTableListing[i].randomResultTableListing = myRRTLValues[i];
                }
                Tables_Values.Values = randomResultTableListing;

                if (log)
                    UnityEngine.Debug.Log("PVUELog - Getting Random Result Tables was successful! (Server)");

                // Reached only after both arrays are filled; the error callback never calls
                // Finish.
                Finish();

            }, (PlayFab.PlayFabError errorCall) =>
            {
                // Logged regardless of log, before the error code text is stored and errorEvent
                // fires.
                UnityEngine.Debug.Log("PVUELog - There was an error Getting Random Result Tables! (Server) The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }
            );
        }
    }
}
