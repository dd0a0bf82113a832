/*
 * Wraps a PlayFab admin BanRequest in a ScriptableObject; the property stores and returns the same
 * reference, null until set.
 */
using PlayFab.AdminModels;
using UnityEngine;

namespace WeltaLin.AdminModels {
	public class BanRequest : ScriptableObject {
		private PlayFab.AdminModels.BanRequest _banRequest;
		
		public PlayFab.AdminModels.BanRequest banRequest { 
			get {
				return _banRequest;
			}
			set{
				this._banRequest = value;
			}
		}
	}
}
