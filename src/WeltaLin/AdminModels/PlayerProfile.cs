using PlayFab.AdminModels;
using UnityEngine;

namespace WeltaLin.AdminModels {
	/// <summary>
	/// Wraps the admin model record so it can be stored in a UnityEngine.Object array.
	/// </summary>
	public class PlayerProfile : ScriptableObject {
		private PlayFab.AdminModels.PlayerProfile _playerProfile;
		
		public PlayFab.AdminModels.PlayerProfile playerProfile { 
			get {
				return _playerProfile;
			}
			set{
				this._playerProfile = value;
			}
		}
	}
}
