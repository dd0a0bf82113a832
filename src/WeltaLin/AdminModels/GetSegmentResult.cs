using PlayFab.AdminModels;
using UnityEngine;

namespace WeltaLin.AdminModels {
	/// <summary>
	/// Wraps the admin model record so it can be stored in a UnityEngine.Object array.
	/// </summary>
	public class GetSegmentResult : ScriptableObject {
		private PlayFab.AdminModels.GetSegmentResult _getSegmentResult;
		
		public PlayFab.AdminModels.GetSegmentResult getSegmentResult { 
			get {
				return _getSegmentResult;
			}
			set{
				this._getSegmentResult = value;
			}
		}
	}
}
