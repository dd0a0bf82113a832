/*
 * Wraps a PlayFab server-model object in a Unity ScriptableObject, read and replaced through one
 * property.
 */
using PlayFab.ServerModels;
using UnityEngine;

namespace WeltaLin.ServerModels {
	public class StatisticValue : ScriptableObject {
		private PlayFab.ServerModels.StatisticValue _statisticValue;
		
		public PlayFab.ServerModels.StatisticValue statisticValue { 
			get {
				return _statisticValue;
			}
			set{
				this._statisticValue = value;
			}
		}
	}
}
