/*
 * Wraps a PlayFab server-model object in a Unity ScriptableObject.
 */
using PlayFab.ServerModels;
using UnityEngine;

namespace WeltaLin.ServerModels {
	public class GetSegmentResult : ScriptableObject {
		/// <summary>
		/// Not saved by Unity serialization, being private without [SerializeField].
		/// </summary>
		private PlayFab.ServerModels.GetSegmentResult _getSegmentResult;
		
		public PlayFab.ServerModels.GetSegmentResult getSegmentResult { 
			get {
				return _getSegmentResult;
			}
			set{
				this._getSegmentResult = value;
			}
		}
	}
}
