/*
 * Wraps a PlayFab server-model object as a ScriptableObject; make instances with
 * ScriptableObject.CreateInstance rather than new.
 */
using PlayFab.ServerModels;
using UnityEngine;

namespace WeltaLin.ServerModels {
	public class UserAccountInfo : ScriptableObject {
		private PlayFab.ServerModels.UserAccountInfo _userAccountInfo;
		
		public PlayFab.ServerModels.UserAccountInfo userAccountInfo { 
			get {
				return _userAccountInfo;
			}
			set{
				this._userAccountInfo = value;
			}
		}
	}
}
