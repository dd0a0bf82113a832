/*
 * Replaces the items of one virtual store by sending an admin SetStoreItems request. The FsmArray
 * holds wrapper objects; OnEnter unwraps each one's storeItem into a PlayFab list, adds the store
 * ID and catalog version, and sends the request. The action finishes on success, and on failure it
 * records the error name and fires errorEvent.
 */
using UnityEngine;
using System.Collections.Generic;
using PlayFab.AdminModels;
using System.Linq;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Sets all the items in one virtual store.")]
    public class PVUEActionsAdminSetStoreItems : FsmStateAction
    {
        #region Request Properties
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unqiue identifier for the store which is to be updated.")]
        public FsmString storeID;
        /// <summary>
        /// This field is optional: it carries no RequiredField, unlike storeID.
        /// </summary>
        [Tooltip("Catalog version of the store to update. Use default catalog version if null.")]
        public FsmString CatalogVersion;
        [ArrayEditor(typeof(WeltaLin.AdminModels.StoreItem), "")]
        [UIHint(UIHint.FsmObject)]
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
            // The array is sized to the wrapper count, so an empty FsmArray sends an empty store
            // list.
            PlayFab.AdminModels.StoreItem[] storeItems = new PlayFab.AdminModels.StoreItem[storeWrappers.Length];
            for (int i = 0; i < storeItems.Length; i++)
            {
                // Assigns the wrapper's storeItem field directly rather than rebuilding it field
                // by field as the currency removal action does. Every field the wrapper's item
                // holds goes into the request.
                storeItems[i] = storeWrappers[i].storeItem;
            }

            // Store order follows the FsmArray order, index for index.
            PlayFab.AdminModels.UpdateStoreItemsRequest request = new PlayFab.AdminModels.UpdateStoreItemsRequest
            {
                StoreId = storeID.Value,
                CatalogVersion = CatalogVersion.Value,
                Store = new List<PlayFab.AdminModels.StoreItem>(storeItems)
            };

            PlayFab.PlayFabAdminAPI.SetStoreItems(request,
              (PlayFab.AdminModels.UpdateStoreItemsResult result) =>
              {
                  //Debug.
                  if (log)
                      Debug.Log("PVUELog - Setting Store Items was successful!");

                  //all done
                  Finish();
              },
              (errorCall) =>
              {
                  Debug.Log("PVUELog - There was an error Setting Store Items! The error is: '" + errorCall.Error + "'!");
                  // The error is set ahead of the event so the next state can read the error
                  // code's name. The log line above ignores the log flag.
                  error.Value = errorCall.Error.ToString();
                  Fsm.Event(errorEvent);
              });
        }
    }
}
