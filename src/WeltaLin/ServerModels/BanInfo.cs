/*
 * Wraps a PlayFab server BanInfo in a ScriptableObject; the property passes the reference through,
 * null until assigned.
 */
using PlayFab.ServerModels;
using UnityEngine;

namespace WeltaLin.ServerModels {
	public class BanInfo : ScriptableObject {
		private PlayFab.ServerModels.BanInfo _banInfo;
		
		public PlayFab.ServerModels.BanInfo banInfo { 
			get {
				return _banInfo;
			}
			set{
				this._banInfo = value;
			}
		}
	}
}
