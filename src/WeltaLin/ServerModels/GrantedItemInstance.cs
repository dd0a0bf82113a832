/*
 * Stores a PlayFab server-model object in a ScriptableObject and hands it back through one
 * property.
 */
using PlayFab.ServerModels;
using UnityEngine;

namespace WeltaLin.ServerModels {
	public class GrantedItemInstance : ScriptableObject {
		private PlayFab.ServerModels.GrantedItemInstance _grantedItemInstance;
		
		public PlayFab.ServerModels.GrantedItemInstance grantedItemInstance { 
			get {
				return _grantedItemInstance;
			}
			set{
				this._grantedItemInstance = value;
			}
		}
	}
}
