/*
 * Holds a PlayFab server-model object inside a Unity ScriptableObject.
 */
using PlayFab.ServerModels;
using UnityEngine;

namespace WeltaLin.ServerModels {
	public class PlayerLinkedAccount : ScriptableObject {
		private PlayFab.ServerModels.PlayerLinkedAccount _playerLinkedAccount;
		
		public PlayFab.ServerModels.PlayerLinkedAccount playerLinkedAccount { 
			get {
				return _playerLinkedAccount;
			}
			// Accepts null or any value, with no validation.
			set{
				this._playerLinkedAccount = value;
			}
		}
	}
}
