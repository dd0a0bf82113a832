using PlayFab.AdminModels;
using UnityEngine;

namespace WeltaLin.AdminModels {
	/// <summary>
	/// Wraps the admin model record so it can be stored in a UnityEngine.Object array.
	/// </summary>
	public class StoreItem : ScriptableObject {
		private PlayFab.AdminModels.StoreItem _storeItem;
		
		public PlayFab.AdminModels.StoreItem storeItem { 
			get {
				return _storeItem;
			}
			set{
				this._storeItem = value;
			}
		}
	}
}
