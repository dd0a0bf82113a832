using PlayFab.AdminModels;
using UnityEngine;

namespace WeltaLin.AdminModels {
	/// <summary>
	/// Wraps the admin model record so it can be stored in a UnityEngine.Object array.
	/// </summary>
	public class UpdateBanRequest : ScriptableObject {
		private PlayFab.AdminModels.UpdateBanRequest _updateBanRequest;
		
		public PlayFab.AdminModels.UpdateBanRequest updateBanRequest { 
			get {
				return _updateBanRequest;
			}
			set{
				this._updateBanRequest = value;
			}
		}
	}
}
