/*
 * Keeps one PlayFab server-model object in a Unity ScriptableObject.
 */
using PlayFab.ServerModels;
using UnityEngine;

namespace WeltaLin.ServerModels {
	public class PlayerStatistic : ScriptableObject {
		private PlayFab.ServerModels.PlayerStatistic _playerStatistic;
		
		/// <summary>
		/// Qualified in full; unqualified, the name resolves to this wrapper.
		/// </summary>
		public PlayFab.ServerModels.PlayerStatistic playerStatistic { 
			get {
				return _playerStatistic;
			}
			set{
				this._playerStatistic = value;
			}
		}
	}
}
