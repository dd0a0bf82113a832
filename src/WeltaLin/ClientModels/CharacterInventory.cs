using PlayFab.ClientModels;
using UnityEngine;

namespace WeltaLin.ClientModels {
	/// <summary>
	/// Wraps the client model record so it can be stored in a UnityEngine.Object array.
	/// </summary>
	public class CharacterInventory : ScriptableObject {
		private PlayFab.ClientModels.CharacterInventory _characterInventory;
		
		public PlayFab.ClientModels.CharacterInventory characterInventory { 
			get {
				return _characterInventory;
			}
			set{
				this._characterInventory = value;
			}
		}
	}
}
