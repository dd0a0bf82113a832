using PlayFab.AdminModels;
using UnityEngine;

namespace WeltaLin.AdminModels {
	/// <summary>
	/// Wraps the admin model record so it can be stored in a UnityEngine.Object array.
	/// </summary>
	public class GameModeInfo : ScriptableObject {
		private PlayFab.AdminModels.GameModeInfo _gameModeInfo;
		
		public PlayFab.AdminModels.GameModeInfo gameModeInfo { 
			get {
				return _gameModeInfo;
			}
			set{
				this._gameModeInfo = value;
			}
		}
	}
}
