using PlayFab.AdminModels;
using UnityEngine;

namespace WeltaLin.AdminModels {
	/// <summary>
	/// Wraps the admin model record so it can be stored in a UnityEngine.Object array.
	/// </summary>
	public class CatalogItem : ScriptableObject {
		private PlayFab.AdminModels.CatalogItem _catalogItem;
		
		public PlayFab.AdminModels.CatalogItem catalogItem { 
			get {
				return _catalogItem;
			}
			set{
				this._catalogItem = value;
			}
		}
	}
}
