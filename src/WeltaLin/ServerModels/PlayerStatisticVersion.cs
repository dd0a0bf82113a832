/*
 * Wraps a PlayFab server-model object as a Unity ScriptableObject; create instances with
 * ScriptableObject.CreateInstance, not new.
 */
using PlayFab.ServerModels;
using UnityEngine;

namespace WeltaLin.ServerModels {
	public class PlayerStatisticVersion : ScriptableObject {
		private PlayFab.ServerModels.PlayerStatisticVersion _playerStatisticVersion;
		
		public PlayFab.ServerModels.PlayerStatisticVersion playerStatisticVersion { 
			get {
				return _playerStatisticVersion;
			}
			set{
				this._playerStatisticVersion = value;
			}
		}
	}
}
