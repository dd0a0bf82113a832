/*
 * Wraps a PlayFab server-model object so it can be passed around as a Unity ScriptableObject.
 */
using PlayFab.ServerModels;
using UnityEngine;

namespace WeltaLin.ServerModels {
	public class GetPlayerCombinedInfoRequestParams : ScriptableObject {
		private PlayFab.ServerModels.GetPlayerCombinedInfoRequestParams _getPlayerCombinedInfoRequestParams;
		
		/// <summary>
		/// Full namespace needed: the bare name here resolves to this wrapper class.
		/// </summary>
		public PlayFab.ServerModels.GetPlayerCombinedInfoRequestParams getPlayerCombinedInfoRequestParams { 
			get {
				return _getPlayerCombinedInfoRequestParams;
			}
			set{
				this._getPlayerCombinedInfoRequestParams = value;
			}
		}
	}
}
