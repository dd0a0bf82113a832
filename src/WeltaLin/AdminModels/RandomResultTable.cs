using PlayFab.AdminModels;
using UnityEngine;

namespace WeltaLin.AdminModels {
	/// <summary>
	/// Wraps the admin model record so it can be stored in a UnityEngine.Object array.
	/// </summary>
	public class RandomResultTable : ScriptableObject {
		private PlayFab.AdminModels.RandomResultTable _randomResultTable;
		
		public PlayFab.AdminModels.RandomResultTable randomResultTable { 
			get {
				return _randomResultTable;
			}
			set{
				this._randomResultTable = value;
			}
		}
	}
}
