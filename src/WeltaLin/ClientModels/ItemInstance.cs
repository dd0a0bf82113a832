using PlayFab.ClientModels;
using UnityEngine;

namespace WeltaLin.ClientModels {
	/// <summary>
	/// Wraps the client model record so it can be stored in a UnityEngine.Object array.
	/// </summary>
	public class ItemInstance : ScriptableObject {
		private PlayFab.ClientModels.ItemInstance _itemInstance;
		
		public PlayFab.ClientModels.ItemInstance itemInstance { 
			get {
				return _itemInstance;
			}
			set{
				this._itemInstance = value;
			}
		}
	}
}
