/*
 * PlayMaker action that deletes a virtual item store through the PlayFab Admin API using the given
 * catalog version and store ID. OnEnter only sends the request; the state finishes from the
 * success callback, while the error callback stores the error text in error and fires errorEvent.
 */
using HutongGames.PlayMaker;
using PlayFab;
using UnityEngine;
using PlayFab.AdminModels;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions {

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Deletes an existing virtual item store.")]
	public class PVUEActionsAdminDeleteStore : FsmStateAction {
		
		[ActionSection("Request Properties")]
        
		[Tooltip("Catalog version of the store to delete. If null, uses the default catalog.")]
		public FsmString catalogVersion;
        
		[RequiredField]
        [Tooltip("Unqiue identifier for the store which is to be deleted.")]
		public FsmString storeID;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
		public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
		
		public override void OnEnter()
		{
            DeleteStoreRequest DeleteStoreRequest = new DeleteStoreRequest {
                CatalogVersion = catalogVersion.Value,
                StoreId         = storeID.Value
            };

            PlayFabAdminAPI.DeleteStore(DeleteStoreRequest, result =>
            {
                if (log) Debug.Log("PVUELog - Deleting Store was successful (Admin)!");
                Finish();

            }, (errorCall) =>
            {
                // The error is logged whether or not log is set.
                Debug.Log("PVUELog - There was an error Deleting Store (Admin)! The error is: '" + errorCall.Error + "'!");

                error.Value = errorCall.Error.ToString();
                // Unlike the success path, this one never calls Finish, leaving the action to the
                // transition bound to errorEvent.
                Fsm.Event(errorEvent);

            }, null, null);

		}
		
	}
	
}
