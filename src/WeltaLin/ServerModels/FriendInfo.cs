/*
 * Keeps one PlayFab server-model object inside a Unity ScriptableObject, read and replaced through
 * a single property.
 */
using PlayFab.ServerModels;
using UnityEngine;

namespace WeltaLin.ServerModels {
	public class FriendInfo : ScriptableObject {
		private PlayFab.ServerModels.FriendInfo _friendInfo;
		
		public PlayFab.ServerModels.FriendInfo friendInfo { 
			get {
				return _friendInfo;
			}
			set{
				this._friendInfo = value;
			}
		}
	}
}
