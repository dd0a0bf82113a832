using PlayFab.AdminModels;
using UnityEngine;

namespace WeltaLin.AdminModels {
	/// <summary>
	/// Wraps the admin model record so it can be stored in a UnityEngine.Object array.
	/// </summary>
	public class PlayerStatisticDefinition : ScriptableObject {
		private PlayFab.AdminModels.PlayerStatisticDefinition _playerStatisticDefinition;
		
		public PlayFab.AdminModels.PlayerStatisticDefinition playerStatisticDefinition { 
			get {
				return _playerStatisticDefinition;
			}
			set{
				this._playerStatisticDefinition = value;
			}
		}
	}
}
