/*
 * Holds one PlayFab server-model object in a Unity ScriptableObject.
 */
using PlayFab.ServerModels;
using UnityEngine;

namespace WeltaLin.ServerModels {
	public class GetActionGroupResult : ScriptableObject {
		/// <summary>
		/// Private and lacking [SerializeField], so Unity does not serialize this value.
		/// </summary>
		private PlayFab.ServerModels.GetActionGroupResult _getActionGroupResult;
		
		public PlayFab.ServerModels.GetActionGroupResult getActionGroupResult { 
			get {
				return _getActionGroupResult;
			}
			set{
				this._getActionGroupResult = value;
			}
		}
	}
}
