/*
 * Holds one PlayFab server-model CharacterResult in a ScriptableObject so it fits
 * UnityEngine.Object arrays, and the property does no checks.
 */
using PlayFab.ServerModels;
using UnityEngine;

namespace WeltaLin.ServerModels {
	public class CharacterResult : ScriptableObject {
		private PlayFab.ServerModels.CharacterResult _characterResult;
		
		public PlayFab.ServerModels.CharacterResult characterResult { 
			get {
				return _characterResult;
			}
			set{
				this._characterResult = value;
			}
		}
	}
}
