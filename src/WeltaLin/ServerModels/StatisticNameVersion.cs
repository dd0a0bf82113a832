/*
 * Gives a PlayFab server-model object a Unity ScriptableObject wrapper with one get/set property.
 */
using PlayFab.ServerModels;
using UnityEngine;

namespace WeltaLin.ServerModels {
	public class StatisticNameVersion : ScriptableObject {
		private PlayFab.ServerModels.StatisticNameVersion _statisticNameVersion;
		
		public PlayFab.ServerModels.StatisticNameVersion statisticNameVersion { 
			get {
				return _statisticNameVersion;
			}
			set{
				this._statisticNameVersion = value;
			}
		}
	}
}
