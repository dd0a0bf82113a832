/*
 * Holds a PlayFab server-model object in a ScriptableObject.
 */
using PlayFab.ServerModels;
using UnityEngine;

namespace WeltaLin.ServerModels {
	public class StatisticUpdate : ScriptableObject {
		private PlayFab.ServerModels.StatisticUpdate _statisticUpdate;
		
		/// <summary>
		/// The full namespace avoids resolving to this same-named wrapper class.
		/// </summary>
		public PlayFab.ServerModels.StatisticUpdate statisticUpdate { 
			get {
				return _statisticUpdate;
			}
			set{
				this._statisticUpdate = value;
			}
		}
	}
}
