/*
 * Wraps a PlayFab server-model object in a ScriptableObject, exposed by one unchecked get/set
 * property.
 */
using PlayFab.ServerModels;
using UnityEngine;

namespace WeltaLin.ServerModels {
	public class PlayerProfile : ScriptableObject {
		private PlayFab.ServerModels.PlayerProfile _playerProfile;
		
		public PlayFab.ServerModels.PlayerProfile playerProfile { 
			get {
				return _playerProfile;
			}
			set{
				this._playerProfile = value;
			}
		}
	}
}
