/*
 * Sends an admin request that has no parameters and maps the asynchronous reply onto the state's
 * variables. The call returns at once, so nothing downstream should read virtualCurrencyDatas
 * until the success callback has replaced its contents. The failure callback touches only error
 * and errorEvent.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Lists the title's virtual currencies into an FsmArray; the action ends when the reply
    /// arrives, and an error leads out through errorEvent.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Retuns the list of all defined virtual currencies for the title.")]
    public class PVUEActionsAdminListVirtualCurrencyTypes : FsmStateAction
    {
        #region Response Properties
        /// <summary>
        /// The whole array is overwritten on success, so earlier contents are dropped. An empty
        /// currency list leaves it empty.
        /// </summary>
        [ActionSection("Response Properties")]
        [RequiredField]
        [ArrayEditor(typeof(PlayFab.AdminModels.VirtualCurrencyData), "")]
        [Tooltip("List of virtual currencies and their initial deposits (the amount a user is granted when signing in for the first time) to the title.")]
        public FsmArray virtualCurrencyDatas;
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
            // The request has no fields to set. The admin call runs asynchronously, and OnEnter
            // returns before either callback runs.
            PlayFab.AdminModels.ListVirtualCurrencyTypesRequest request = new PlayFab.AdminModels.ListVirtualCurrencyTypesRequest();
            PlayFab.PlayFabAdminAPI.ListVirtualCurrencyTypes(request,
              (PlayFab.AdminModels.ListVirtualCurrencyTypesResult result) =>
              {
                  //get the virtual currency datas
                  virtualCurrencyDatas.Values = result.VirtualCurrencies.ToArray();

                  //Debug.
                  if (log)
                      Debug.Log("PVUELog - Listing Virtual Currency Types was successful!");
                  //all done
                  Finish();
              },
              (PlayFab.PlayFabError errorCall) =>
              {
                  // This line is logged whether or not log is on; only the success message depends
                  // on that flag.
                  Debug.Log("PVUELog - There was an error Listing Virtual Currency Types! The error is: '" + errorCall.Error + "'!");
                  // The error is stored before the event fires, so the state the event leads to
                  // can already read the error code's name. Finish is not called on this path.
                  error.Value = errorCall.Error.ToString();
                  Fsm.Event(errorEvent);
              });
        }
    }
}
