using PlayFab.AdminModels;
using UnityEngine;

namespace WeltaLin.AdminModels {
	/// <summary>
	/// Wraps the admin model record so it can be stored in a UnityEngine.Object array.
	/// </summary>
	public class GetServerBuildInfoResult : ScriptableObject {
		private PlayFab.AdminModels.GetServerBuildInfoResult _getServerBuildInfoResult;
		
		public PlayFab.AdminModels.GetServerBuildInfoResult getServerBuildInfoResult { 
			get {
				return _getServerBuildInfoResult;
			}
			set{
				this._getServerBuildInfoResult = value;
			}
		}
	}
}
