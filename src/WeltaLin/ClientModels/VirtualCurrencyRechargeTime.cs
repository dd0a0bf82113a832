using PlayFab.ClientModels;
using UnityEngine;

namespace WeltaLin.ClientModels {
	/// <summary>
	/// Wraps the client model record so it can be stored in a UnityEngine.Object array.
	/// </summary>
	public class VirtualCurrencyRechargeTime : ScriptableObject {
		private PlayFab.ClientModels.VirtualCurrencyRechargeTime _virtualCurrencyRechargeTime;
		
		public PlayFab.ClientModels.VirtualCurrencyRechargeTime virtualCurrencyRechargeTime { 
			get {
				return _virtualCurrencyRechargeTime;
			}
			set{
				this._virtualCurrencyRechargeTime = value;
			}
		}
	}
}
