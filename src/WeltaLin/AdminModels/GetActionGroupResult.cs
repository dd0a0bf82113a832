using PlayFab.AdminModels;
using UnityEngine;

namespace WeltaLin.AdminModels {
	/// <summary>
	/// Wraps the admin model record so it can be stored in a UnityEngine.Object array.
	/// </summary>
	public class GetActionGroupResult : ScriptableObject {
		private PlayFab.AdminModels.GetActionGroupResult _getActionGroupResult;
		
		public PlayFab.AdminModels.GetActionGroupResult getActionGroupResult { 
			get {
				return _getActionGroupResult;
			}
			set{
				this._getActionGroupResult = value;
			}
		}
	}
}
