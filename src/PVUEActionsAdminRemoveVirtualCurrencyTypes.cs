/*
 * Turns the currencies in an FsmArray of wrapper objects into PlayFab currency records and asks
 * the admin API to remove them from the title. OnEnter does the conversion synchronously, then
 * sends the request. Success finishes the action, and failure records the error and fires
 * errorEvent. The array is the only input, so its element order is the order that is sent.
 */
using UnityEngine;
using System.Linq;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Removes one or more virtual currencies from the set defined for the title.")]
    public class PVUEActionsAdminRemoveVirtualCurrencyTypes : FsmStateAction
    {
        #region Request Properties
        [ActionSection("Request Properties")]
        [ArrayEditor(typeof(WeltaLin.AdminModels.VirtualCurrencyData), "")]
        [UIHint(UIHint.FsmObject)]
        [Tooltip("List of virtual currency names defined for this title.")]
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
            //set the customized vc data to Playfab's model
            WeltaLin.AdminModels.VirtualCurrencyData[] currencyWrappers = virtualCurrencyDatas.Values.Cast<WeltaLin.AdminModels.VirtualCurrencyData>().ToArray();
            // The array is built to the wrapper count, so an empty FsmArray sends an empty list.
            // Elements are matched by index: wrapper 1 fills currencies[1].
            PlayFab.AdminModels.VirtualCurrencyData[] currencies = new PlayFab.AdminModels.VirtualCurrencyData[currencyWrappers.Length];
            for (int i = 0; i < currencies.Length; i++)
            {
                // A fresh PlayFab record is made for each entry and filled field by field from the
                // wrapper's virtualCurrencyData. The request therefore holds new objects rather
                // than the wrapper's own.
                currencies[i] = new PlayFab.AdminModels.VirtualCurrencyData();
                currencies[i].CurrencyCode = currencyWrappers[i].virtualCurrencyData.CurrencyCode;
                currencies[i].DisplayName = currencyWrappers[i].virtualCurrencyData.DisplayName;
                currencies[i].InitialDeposit = currencyWrappers[i].virtualCurrencyData.InitialDeposit;
                currencies[i].RechargeRate = currencyWrappers[i].virtualCurrencyData.RechargeRate;
                currencies[i].RechargeMax = currencyWrappers[i].virtualCurrencyData.RechargeMax;
            }

            // The array is copied into a new List because the request's VirtualCurrencies field is
            // a list.
            PlayFab.AdminModels.RemoveVirtualCurrencyTypesRequest request = new PlayFab.AdminModels.RemoveVirtualCurrencyTypesRequest
            {
                VirtualCurrencies = new System.Collections.Generic.List<PlayFab.AdminModels.VirtualCurrencyData>(currencies)
            };
            PlayFab.PlayFabAdminAPI.RemoveVirtualCurrencyTypes(request,
              (PlayFab.AdminModels.BlankResult result) =>
              {
                  //Debug.
                  if (log)
                      Debug.Log("PVUELog - Removing Virtual Currency Types was successful!");
                  
                  //all done
                  Finish();
              },
              (errorCall) =>
              {
                  Debug.Log("PVUELog - There was an error Adding Virtual Currency Types! The error is: '" + errorCall.Error + "'!");
                  // The error is set before the event fires so the next state can read it. The log
                  // line above is written even when log is off.
                  error.Value = errorCall.Error.ToString();
                  Fsm.Event(errorEvent);
              });
        }
    }
}
