/*
 * Carries one PlayFab server-model object as a Unity ScriptableObject through a get/set property.
 */
using PlayFab.ServerModels;
using UnityEngine;

namespace WeltaLin.ServerModels {
	public class PlayerLeaderboardEntry : ScriptableObject {
		/// <summary>
		/// Private, no [SerializeField]: Unity will not serialize it.
		/// </summary>
		private PlayFab.ServerModels.PlayerLeaderboardEntry _playerLeaderboardEntry;
		
		public PlayFab.ServerModels.PlayerLeaderboardEntry playerLeaderboardEntry { 
			get {
				return _playerLeaderboardEntry;
			}
			set{
				this._playerLeaderboardEntry = value;
			}
		}
	}
}
