/*
 * Gives a PlayFab server-model object a ScriptableObject home, read and set through one property.
 */
using PlayFab.ServerModels;
using UnityEngine;

namespace WeltaLin.ServerModels {
	public class ItemGrant : ScriptableObject {
		private PlayFab.ServerModels.ItemGrant _itemGrant;
		
		public PlayFab.ServerModels.ItemGrant itemGrant { 
			get {
				return _itemGrant;
			}
			set{
				this._itemGrant = value;
			}
		}
	}
}
