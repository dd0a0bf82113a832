using PlayFab.AdminModels;
using UnityEngine;

namespace WeltaLin.AdminModels {
	/// <summary>
	/// Wraps the admin model record so it can be stored in a UnityEngine.Object array.
	/// </summary>
	public class CatalogItemBundleInfo : ScriptableObject {
		private PlayFab.AdminModels.CatalogItemBundleInfo _catalogItemBundleInfo;
		
		public PlayFab.AdminModels.CatalogItemBundleInfo catalogItemBundleInfo { 
			get {
				return _catalogItemBundleInfo;
			}
			set{
				this._catalogItemBundleInfo = value;
			}
		}
	}
}
