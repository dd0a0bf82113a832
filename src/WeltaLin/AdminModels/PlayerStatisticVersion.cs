using PlayFab.AdminModels;
using UnityEngine;

namespace WeltaLin.AdminModels {
	/// <summary>
	/// Wraps the admin model record so it can be stored in a UnityEngine.Object array.
	/// </summary>
	public class PlayerStatisticVersion : ScriptableObject {
		private PlayFab.AdminModels.PlayerStatisticVersion _playerStatisticVersion;
		
		public PlayFab.AdminModels.PlayerStatisticVersion playerStatisticVersion { 
			get {
				return _playerStatisticVersion;
			}
			set{
				this._playerStatisticVersion = value;
			}
		}
	}
}
