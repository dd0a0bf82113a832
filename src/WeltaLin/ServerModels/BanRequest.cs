/*
 * Holds one PlayFab server-model BanRequest in a ScriptableObject so UnityEngine.Object arrays can
 * carry it.
 */
using PlayFab.ServerModels;
using UnityEngine;

namespace WeltaLin.ServerModels {
	public class BanRequest : ScriptableObject {
		private PlayFab.ServerModels.BanRequest _banRequest;
		
		public PlayFab.ServerModels.BanRequest banRequest { 
			get {
				return _banRequest;
			}
			set{
				this._banRequest = value;
			}
		}
	}
}
