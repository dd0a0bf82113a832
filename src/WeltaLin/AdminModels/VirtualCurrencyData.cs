using PlayFab.AdminModels;
using UnityEngine;

namespace WeltaLin.AdminModels {
	/// <summary>
	/// Wraps the admin model record so it can be stored in a UnityEngine.Object array.
	/// </summary>
	public class VirtualCurrencyData : ScriptableObject {
		private PlayFab.AdminModels.VirtualCurrencyData _virtualCurrencyData;
		
		public PlayFab.AdminModels.VirtualCurrencyData virtualCurrencyData { 
			get {
				return _virtualCurrencyData;
			}
			set{
				this._virtualCurrencyData = value;
			}
		}
	}
}
