/*
 * Wraps a PlayFab server-model object in a Unity ScriptableObject.
 */
using PlayFab.ServerModels;
using UnityEngine;

namespace WeltaLin.ServerModels {
	public class ItemInstance : ScriptableObject {
		private PlayFab.ServerModels.ItemInstance _itemInstance;
		
		/// <summary>
		/// Fully qualified: the bare name here means this class.
		/// </summary>
		public PlayFab.ServerModels.ItemInstance itemInstance { 
			get {
				return _itemInstance;
			}
			set{
				this._itemInstance = value;
			}
		}
	}
}
