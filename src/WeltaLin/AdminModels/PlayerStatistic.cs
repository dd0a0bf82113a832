using PlayFab.AdminModels;
using UnityEngine;

namespace WeltaLin.AdminModels {
	/// <summary>
	/// Wraps the admin model record so it can be stored in a UnityEngine.Object array.
	/// </summary>
	public class PlayerStatistic : ScriptableObject {
		private PlayFab.AdminModels.PlayerStatistic _playerStatistic;
		
		public PlayFab.AdminModels.PlayerStatistic playerStatistic { 
			get {
				return _playerStatistic;
			}
			set{
				this._playerStatistic = value;
			}
		}
	}
}
