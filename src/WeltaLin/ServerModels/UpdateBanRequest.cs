/*
 * Holds a PlayFab server-model object in a Unity ScriptableObject.
 */
using PlayFab.ServerModels;
using UnityEngine;

namespace WeltaLin.ServerModels {
	public class UpdateBanRequest : ScriptableObject {
		private PlayFab.ServerModels.UpdateBanRequest _updateBanRequest;
		
		public PlayFab.ServerModels.UpdateBanRequest updateBanRequest { 
			get {
				return _updateBanRequest;
			}
			// Takes any value, including null, with no check.
			set{
				this._updateBanRequest = value;
			}
		}
	}
}
