/*
 * Holds one PlayFab server-model CatalogItem in a ScriptableObject, letting it sit in
 * UnityEngine.Object arrays.
 */
using PlayFab.ServerModels;
using UnityEngine;

namespace WeltaLin.ServerModels {
	public class CatalogItem : ScriptableObject {
		private PlayFab.ServerModels.CatalogItem _catalogItem;
		
		public PlayFab.ServerModels.CatalogItem catalogItem { 
			get {
				return _catalogItem;
			}
			set{
				this._catalogItem = value;
			}
		}
	}
}
