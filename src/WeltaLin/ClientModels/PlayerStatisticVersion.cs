using PlayFab.ClientModels;
using UnityEngine;

namespace WeltaLin.ClientModels {
	/// <summary>
	/// Wraps the client model record so it can be stored in a UnityEngine.Object array.
	/// </summary>
	public class PlayerStatisticVersion : ScriptableObject {
		private PlayFab.ClientModels.PlayerStatisticVersion _playerStatisticVersion;
		
		public PlayFab.ClientModels.PlayerStatisticVersion playerStatisticVersion { 
			get {
				return _playerStatisticVersion;
			}
			set{
				this._playerStatisticVersion = value;
			}
		}
	}
}
