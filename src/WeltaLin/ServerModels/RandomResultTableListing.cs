/*
 * Wraps a PlayFab server-model object in a Unity ScriptableObject.
 */
using PlayFab.ServerModels;
using UnityEngine;

namespace WeltaLin.ServerModels {
	public class RandomResultTableListing : ScriptableObject {
		private PlayFab.ServerModels.RandomResultTableListing _randomResultTableListing;
		
		public PlayFab.ServerModels.RandomResultTableListing randomResultTableListing { 
			get {
				return _randomResultTableListing;
			}
			// Stores whatever is passed, null included; nothing is checked.
			set{
				this._randomResultTableListing = value;
			}
		}
	}
}
