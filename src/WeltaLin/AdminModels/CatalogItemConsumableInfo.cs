using PlayFab.AdminModels;
using UnityEngine;

namespace WeltaLin.AdminModels {
	/// <summary>
	/// Wraps the admin model record so it can be stored in a UnityEngine.Object array.
	/// </summary>
	public class CatalogItemConsumableInfo : ScriptableObject {
		private PlayFab.AdminModels.CatalogItemConsumableInfo _catalogItemConsumableInfo;
		
		public PlayFab.AdminModels.CatalogItemConsumableInfo catalogItemConsumableInfo { 
			get {
				return _catalogItemConsumableInfo;
			}
			set{
				this._catalogItemConsumableInfo = value;
			}
		}
	}
}
