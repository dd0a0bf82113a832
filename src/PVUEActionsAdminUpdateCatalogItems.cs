/*
 * Sends added or changed catalog items for one catalog version to the admin UpdateCatalogItems
 * call. The FsmArray holds wrapper objects; OnEnter casts them, pulls each one's catalogItem into
 * a PlayFab array, and builds the request from that array and the version string. Success finishes
 * the action, and failure records the error name and fires errorEvent.
 */
using UnityEngine;
using System.Collections.Generic;
using PlayFab.AdminModels;
using System.Linq;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Updates the catalog configuration for virtual goods in the specified catalog version.")]
    public class PVUEActionsAdminUpdateCatalogItems : FsmStateAction
    {
        #region Request Properties
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Which catalog is being updated?")]
        public FsmString catalogVersion;
        /// <summary>
        /// The array holds wrapper objects, not PlayFab items, which is why OnEnter unwraps each
        /// element before building the request.
        /// </summary>
        [ArrayEditor(typeof(WeltaLin.AdminModels.CatalogItem), "")]
        [Tooltip("Array of catalog items to be submitted. Note that while CatalogItem has a parameter for CatalogVersion, it is not required and ignored in this call.")]
        public FsmArray catalog;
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
            //set the customized catalog data to Playfab's model
            WeltaLin.AdminModels.CatalogItem[] catalogWrappers = catalog.Values.Cast<WeltaLin.AdminModels.CatalogItem>().ToArray();
            // The array has the same length as the wrapper array, so zero wrappers send an empty
            // catalog.
            PlayFab.AdminModels.CatalogItem[] catalogItems = new PlayFab.AdminModels.CatalogItem[catalogWrappers.Length];
            for (int i = 0; i < catalogItems.Length; i++)
            {
                // Takes the wrapper's catalogItem field directly and keeps index order: the third
                // wrapper supplies catalogItems[2].
                catalogItems[i] = catalogWrappers[i].catalogItem;
            }

            // Uses the same request type as the set-catalog action; only the API method called
            // below differs.
            PlayFab.AdminModels.UpdateCatalogItemsRequest request = new PlayFab.AdminModels.UpdateCatalogItemsRequest
            {
                CatalogVersion = catalogVersion.Value,
                Catalog = new List<PlayFab.AdminModels.CatalogItem>(catalogItems),
            };
            PlayFab.PlayFabAdminAPI.UpdateCatalogItems(request,
              (PlayFab.AdminModels.UpdateCatalogItemsResult result) =>
              {
                  //Debug.
                  if (log)
                      Debug.Log("PVUELog - Updating Catalog Items was successful!");

                  //all done
                  Finish();
              },
              (errorCall) =>
              {
                  Debug.Log("PVUELog - There was an error Updating Catalog Items! The error is: '" + errorCall.Error + "'!");
                  // The error is set before the event so the next state sees it. Finish is not
                  // called here.
                  error.Value = errorCall.Error.ToString();
                  Fsm.Event(errorEvent);
              });
        }
    }
}
