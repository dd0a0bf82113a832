/*
 * Keeps one PlayFab server-model object in a Unity ScriptableObject.
 */
using PlayFab.ServerModels;
using UnityEngine;

namespace WeltaLin.ServerModels {
	public class UserDataRecord : ScriptableObject {
		/// <summary>
		/// Private without [SerializeField], so not saved by Unity.
		/// </summary>
		private PlayFab.ServerModels.UserDataRecord _userDataRecord;
		
		public PlayFab.ServerModels.UserDataRecord userDataRecord { 
			get {
				return _userDataRecord;
			}
			set{
				this._userDataRecord = value;
			}
		}
	}
}
