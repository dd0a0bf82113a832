/*
 * Holds one PlayFab server-model FacebookPlayFabIdPair in a ScriptableObject so that it can go
 * into UnityEngine.Object arrays.
 */
using PlayFab.ServerModels;
using UnityEngine;

namespace WeltaLin.ServerModels {
	public class FacebookPlayFabIdPair : ScriptableObject {
		private PlayFab.ServerModels.FacebookPlayFabIdPair _facebookPlayFabIdPair;
		
		public PlayFab.ServerModels.FacebookPlayFabIdPair facebookPlayFabIdPair { 
			get {
				return _facebookPlayFabIdPair;
			}
			set{
				this._facebookPlayFabIdPair = value;
			}
		}
	}
}
