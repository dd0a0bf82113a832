/*
 * Submits a whole catalog version through the admin SetCatalogItems call. Unlike the wrapper-based
 * actions, the FsmArray here holds PlayFab CatalogItem objects themselves, so they go into the
 * request with no field mapping. The reply is only a signal: success finishes the action, and
 * failure stores the error name and fires errorEvent.
 */
using UnityEngine;
using System.Collections.Generic;
using PlayFab.AdminModels;
using System.Linq;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Creates the catalog configuration of all virtual goods for the specified catalog version.")]
    public class PVUEActionsAdminSetCatalogItems : FsmStateAction
    {
        #region Request Properties
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Which catalog is being updated?")]
        public FsmString CatalogVersion;
        /// <summary>
        /// The element type is PlayFab's own CatalogItem, which is what lets OnEnter cast the
        /// values straight into the request list.
        /// </summary>
        [ArrayEditor(typeof(PlayFab.AdminModels.CatalogItem), "")]
        [Tooltip("Array of catalog items to be submitted. Note that while CatalogItem has a parameter for CatalogVersion, it is not required and ignored in this call.")]
        public FsmArray Catalog;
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
            // Each element is cast to CatalogItem, so an element of another type throws.
            List<CatalogItem> catalogItem = new List<CatalogItem>(Catalog.Values.Cast<CatalogItem>());

            // This is the same request type the update-catalog action uses; only the API method
            // called below differs.
            PlayFab.AdminModels.UpdateCatalogItemsRequest request = new PlayFab.AdminModels.UpdateCatalogItemsRequest
            {
                CatalogVersion = CatalogVersion.Value,
                Catalog = catalogItem,
            };

            PlayFab.PlayFabAdminAPI.SetCatalogItems(request,
              (PlayFab.AdminModels.UpdateCatalogItemsResult result) =>
              {
                  //Debug.
                  if (log)
                      Debug.Log("PVUELog - Setting Catalog Items was successful!");

                  //all done
                  Finish();
              },
              (errorCall) =>
              {
                  Debug.Log("PVUELog - There was an error Setting Catalog Items! The error is: '" + errorCall.Error + "'!");
                  // The error is written before Fsm.Event so the target state sees it. Finish is
                  // left uncalled on failure.
                  error.Value = errorCall.Error.ToString();
                  Fsm.Event(errorEvent);
              });
        }
    }
}
