using PlayFab.ClientModels;
using UnityEngine;

namespace WeltaLin.ClientModels {
	/// <summary>
	/// Wraps the client model record so it can be stored in a UnityEngine.Object array.
	/// </summary>
	public class StatisticValue : ScriptableObject {
		private PlayFab.ClientModels.StatisticValue _statisticValue;
		
		public PlayFab.ClientModels.StatisticValue statisticValue { 
			get {
				return _statisticValue;
			}
			set{
				this._statisticValue = value;
			}
		}
	}
}
