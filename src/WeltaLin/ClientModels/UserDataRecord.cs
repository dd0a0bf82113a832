using PlayFab.ClientModels;
using UnityEngine;

namespace WeltaLin.ClientModels {
	/// <summary>
	/// Wraps the client model record so it can be stored in a UnityEngine.Object array.
	/// </summary>
	public class UserDataRecord : ScriptableObject {
		private PlayFab.ClientModels.UserDataRecord _userDataRecord;
		
		public PlayFab.ClientModels.UserDataRecord userDataRecord { 
			get {
				return _userDataRecord;
			}
			set{
				this._userDataRecord = value;
			}
		}
	}
}
