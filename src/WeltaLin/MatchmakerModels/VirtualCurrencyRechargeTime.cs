using PlayFab.MatchmakerModels;
using UnityEngine;

namespace WeltaLin.MatchmakerModels {
	/// <summary>
	/// Wraps the matchmaker model record so it can be stored in a UnityEngine.Object array.
	/// </summary>
	public class VirtualCurrencyRechargeTime : ScriptableObject {
		private PlayFab.MatchmakerModels.VirtualCurrencyRechargeTime _virtualCurrencyRechargeTime;
		
		public PlayFab.MatchmakerModels.VirtualCurrencyRechargeTime virtualCurrencyRechargeTime { 
			get {
				return _virtualCurrencyRechargeTime;
			}
			set{
				this._virtualCurrencyRechargeTime = value;
			}
		}
	}
}
