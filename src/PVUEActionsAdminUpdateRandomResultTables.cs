/*
 * Sends random result tables to the admin UpdateRandomResultTables call for one catalog version.
 * OnEnter casts the FsmArray's wrapper objects, takes each one's randomResultTable into a PlayFab
 * array in the same order, and puts that list and the version string into one request. The reply
 * carries nothing used here: success finishes the action, and failure records the error name and
 * fires errorEvent.
 */
using UnityEngine;
using System.Collections.Generic;
using PlayFab.AdminModels;
using System.Linq;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Updates the random drop table configuration for the title.")]
    public class PVUEActionsAdminUpdateRandomResultTables : FsmStateAction
    {
        #region Request Properties
        /// <summary>
        /// This field is not marked RequiredField, so the inspector lets it stay empty.
        /// </summary>
        [ActionSection("Request Properties")]
        [Tooltip("Which catalog is being updated? If null, update the current default catalog version.")]
        public FsmString catalogVersion;
        [UIHint(UIHint.FsmObject)]
        [ArrayEditor(typeof(WeltaLin.AdminModels.RandomResultTable), "")]
        [Tooltip("Array of random result tables to make available (Note: specifying an existing TableId will result in overwriting that table, while any others will be added to the available set).")]
        public FsmArray tables;
        #endregion

        #region Miscellaneous Properties                           
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        #endregion

        public override void OnEnter()
        {
            //set the customized table data to Playfab's model
            WeltaLin.AdminModels.RandomResultTable[] tableWrappers = tables.Values.Cast<WeltaLin.AdminModels.RandomResultTable>().ToArray();
            PlayFab.AdminModels.RandomResultTable[] randomResultTables = new PlayFab.AdminModels.RandomResultTable[tableWrappers.Length];
            for (int i = 0; i < randomResultTables.Length; i++)
            {
                // Unwraps by index: two wrappers give a two-entry list with wrapper 0 first.
                randomResultTables[i] = tableWrappers[i].randomResultTable;
            }

            PlayFab.AdminModels.UpdateRandomResultTablesRequest request = new PlayFab.AdminModels.UpdateRandomResultTablesRequest
            {
                CatalogVersion = catalogVersion.Value,
                Tables = new List<PlayFab.AdminModels.RandomResultTable>(randomResultTables),
            };
            // The call is asynchronous; the state stays active until a callback runs.
            PlayFab.PlayFabAdminAPI.UpdateRandomResultTables(request,
              (PlayFab.AdminModels.UpdateRandomResultTablesResult result) =>
              {
                  //Debug.
                  if (log)
                      Debug.Log("PVUELog - Updating Random Result Tables was successful!");

                  //all done
                  Finish();
              },
              (errorCall) =>
              {
                  Debug.Log("PVUELog - There was an error Updating Random Result Tables! The error is: '" + errorCall.Error + "'!");
                  // The error is stored before Fsm.Event so the target state can read it. The log
                  // line above runs even when log is off.
                  error.Value = errorCall.Error.ToString();
                  Fsm.Event(errorEvent);
              });
        }
    }
}
