/*
 * Wraps a PlayFab server-model object in a Unity ScriptableObject, exposed through one get/set
 * property.
 */
using PlayFab.ServerModels;
using UnityEngine;

namespace WeltaLin.ServerModels {
	public class VirtualCurrencyRechargeTime : ScriptableObject {
		private PlayFab.ServerModels.VirtualCurrencyRechargeTime _virtualCurrencyRechargeTime;
		
		/// <summary>
		/// Qualified in full because the bare name means this wrapper.
		/// </summary>
		public PlayFab.ServerModels.VirtualCurrencyRechargeTime virtualCurrencyRechargeTime { 
			get {
				return _virtualCurrencyRechargeTime;
			}
			set{
				this._virtualCurrencyRechargeTime = value;
			}
		}
	}
}
