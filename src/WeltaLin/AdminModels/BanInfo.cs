/*
 * Wraps a PlayFab admin BanInfo in a ScriptableObject; the property passes the reference through
 * unchanged.
 */
using PlayFab.AdminModels;
using UnityEngine;

namespace WeltaLin.AdminModels {
	public class BanInfo : ScriptableObject {
		private PlayFab.AdminModels.BanInfo _banInfo;
		
		public PlayFab.AdminModels.BanInfo banInfo { 
			get {
				return _banInfo;
			}
			set{
				this._banInfo = value;
			}
		}
	}
}
