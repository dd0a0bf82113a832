using PlayFab.AdminModels;
using UnityEngine;

namespace WeltaLin.AdminModels {
	/// <summary>
	/// Wraps the admin model record so it can be stored in a UnityEngine.Object array.
	/// </summary>
	public class UserDataRecord : ScriptableObject {
		private PlayFab.AdminModels.UserDataRecord _userDataRecord;
		
		public PlayFab.AdminModels.UserDataRecord userDataRecord { 
			get {
				return _userDataRecord;
			}
			set{
				this._userDataRecord = value;
			}
		}
	}
}
