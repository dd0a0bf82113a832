using PlayFab.AdminModels;
using UnityEngine;

namespace WeltaLin.AdminModels {
	/// <summary>
	/// Wraps the admin model record so it can be stored in a UnityEngine.Object array.
	/// </summary>
	public class CatalogItemContainerInfo : ScriptableObject {
		private PlayFab.AdminModels.CatalogItemContainerInfo _catalogItemContainerInfo;
		
		public PlayFab.AdminModels.CatalogItemContainerInfo catalogItemContainerInfo { 
			get {
				return _catalogItemContainerInfo;
			}
			set{
				this._catalogItemContainerInfo = value;
			}
		}
	}
}
