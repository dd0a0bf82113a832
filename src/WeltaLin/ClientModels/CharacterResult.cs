using PlayFab.ClientModels;
using UnityEngine;

namespace WeltaLin.ClientModels {
	/// <summary>
	/// Wraps the client model record so it can be stored in a UnityEngine.Object array.
	/// </summary>
	public class CharacterResult : ScriptableObject {
		private PlayFab.ClientModels.CharacterResult _characterResult;
		
		public PlayFab.ClientModels.CharacterResult characterResult { 
			get {
				return _characterResult;
			}
			set{
				this._characterResult = value;
			}
		}
	}
}
