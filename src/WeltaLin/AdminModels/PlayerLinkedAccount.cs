using PlayFab.AdminModels;
using UnityEngine;

namespace WeltaLin.AdminModels {
	/// <summary>
	/// Wraps the admin model record so it can be stored in a UnityEngine.Object array.
	/// </summary>
	public class PlayerLinkedAccount : ScriptableObject {
		private PlayFab.AdminModels.PlayerLinkedAccount _playerLinkedAccount;
		
		public PlayFab.AdminModels.PlayerLinkedAccount playerLinkedAccount { 
			get {
				return _playerLinkedAccount;
			}
			set{
				this._playerLinkedAccount = value;
			}
		}
	}
}
