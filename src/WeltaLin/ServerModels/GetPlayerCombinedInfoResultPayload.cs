/*
 * Holds a PlayFab server-model object in a ScriptableObject; instances should be made with
 * ScriptableObject.CreateInstance rather than new.
 */
using PlayFab.ServerModels;
using UnityEngine;

namespace WeltaLin.ServerModels {
	public class GetPlayerCombinedInfoResultPayload : ScriptableObject {
		private PlayFab.ServerModels.GetPlayerCombinedInfoResultPayload _getPlayerCombinedInfoResultPayload;
		
		public PlayFab.ServerModels.GetPlayerCombinedInfoResultPayload getPlayerCombinedInfoResultPayload { 
			get {
				return _getPlayerCombinedInfoResultPayload;
			}
			// Takes any value, null included, without checks.
			set{
				this._getPlayerCombinedInfoResultPayload = value;
			}
		}
	}
}
