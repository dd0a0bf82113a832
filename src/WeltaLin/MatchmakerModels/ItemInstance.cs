using PlayFab.MatchmakerModels;
using UnityEngine;

namespace WeltaLin.MatchmakerModels {
	/// <summary>
	/// Wraps the matchmaker model record so it can be stored in a UnityEngine.Object array.
	/// </summary>
	public class ItemInstance : ScriptableObject {
		private PlayFab.MatchmakerModels.ItemInstance _itemInstance;
		
		public PlayFab.MatchmakerModels.ItemInstance itemInstance { 
			get {
				return _itemInstance;
			}
			set{
				this._itemInstance = value;
			}
		}
	}
}
