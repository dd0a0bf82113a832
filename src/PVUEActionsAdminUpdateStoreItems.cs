/*
 * Sends new or changed items for one existing virtual store to the admin UpdateStoreItems call. It
 * follows the same steps as the set-store action: it casts the wrapper array, takes each wrapper's
 * storeItem, adds storeID and CatalogVersion, and sends the request; only the API method differs.
 * Success finishes the action, and failure records the error name and fires errorEvent.
 */
using UnityEngine;
using System.Collections.Generic;
using PlayFab.AdminModels;
using System.Linq;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Updates an existing virtual item store with new or modified items.")]
    public class PVUEActionsAdminUpdateStoreItems : FsmStateAction
    {
        #region Request Properties
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unqiue identifier for the store which is to be updated.")]
        public FsmString storeID;
        [Tooltip("Catalog version of the store to update. Use default catalog version if null.")]
        public FsmString CatalogVersion;
        /// <summary>
        /// Unlike the set-store action's array, this one has no FsmObject UI hint. Its elements are
        /// still cast to the wrapper type in OnEnter.
        /// </summary>
        [ArrayEditor(typeof(WeltaLin.AdminModels.StoreItem), "")]
        [Tooltip("Array of catalog items to be submitted. Note that while CatalogItem has a parameter for CatalogVersion, it is not required and ignored in this call.")]
        public FsmArray store;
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
            //set the customized store data to Playfab's model
            WeltaLin.AdminModels.StoreItem[] storeWrappers = store.Values.Cast<WeltaLin.AdminModels.StoreItem>().ToArray();
            // The array is sized from the wrappers, so an empty FsmArray sends an empty store
            // list.
            PlayFab.AdminModels.StoreItem[] storeItems = new PlayFab.AdminModels.StoreItem[storeWrappers.Length];
            for (int i = 0; i < storeItems.Length; i++)
            {
                // Copies the wrapper's storeItem field by index; with three wrappers,
                // storeItems[0..2] follow the FsmArray order.
                storeItems[i] = storeWrappers[i].storeItem;
            }

            PlayFab.AdminModels.UpdateStoreItemsRequest request = new PlayFab.AdminModels.UpdateStoreItemsRequest
            {
                StoreId = storeID.Value,
                CatalogVersion = CatalogVersion.Value,
                Store = new List<PlayFab.AdminModels.StoreItem>(storeItems)
            };

            PlayFab.PlayFabAdminAPI.UpdateStoreItems(request,
              (PlayFab.AdminModels.UpdateStoreItemsResult result) =>
              {
                  //Debug.
                  if (log)
                      Debug.Log("PVUELog - Updating Store Items was successful!");

                  //all done
                  Finish();
              },
              (errorCall) =>
              {
                  Debug.Log("PVUELog - There was an error Updating Store Items! The error is: '" + errorCall.Error + "'!");
                  // The error is set before the event fires so the next state can read the error
                  // name. Finish is skipped on failure.
                  error.Value = errorCall.Error.ToString();
                  Fsm.Event(errorEvent);
              });
        }
    }
}
