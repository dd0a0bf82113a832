using PlayFab.AdminModels;
using UnityEngine;

namespace WeltaLin.AdminModels {
	/// <summary>
	/// Wraps the admin model record so it can be stored in a UnityEngine.Object array.
	/// </summary>
	public class RandomResultTableListing : ScriptableObject {
		private PlayFab.AdminModels.RandomResultTableListing _randomResultTableListing;
		
		public PlayFab.AdminModels.RandomResultTableListing randomResultTableListing { 
			get {
				return _randomResultTableListing;
			}
			set{
				this._randomResultTableListing = value;
			}
		}
	}
}
