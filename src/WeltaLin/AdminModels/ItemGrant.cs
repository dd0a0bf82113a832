using PlayFab.AdminModels;
using UnityEngine;

namespace WeltaLin.AdminModels {
	/// <summary>
	/// Wraps the admin model record so it can be stored in a UnityEngine.Object array.
	/// </summary>
	public class ItemGrant : ScriptableObject {
		private PlayFab.AdminModels.ItemGrant _itemGrant;
		
		public PlayFab.AdminModels.ItemGrant itemGrant { 
			get {
				return _itemGrant;
			}
			set{
				this._itemGrant = value;
			}
		}
	}
}
