using PlayFab.AdminModels;
using UnityEngine;

namespace WeltaLin.AdminModels {
	/// <summary>
	/// Wraps the admin model record so it can be stored in a UnityEngine.Object array.
	/// </summary>
	public class UserAccountInfo : ScriptableObject {
		private PlayFab.AdminModels.UserAccountInfo _userAccountInfo;
		
		public PlayFab.AdminModels.UserAccountInfo userAccountInfo { 
			get {
				return _userAccountInfo;
			}
			set{
				this._userAccountInfo = value;
			}
		}
	}
}
