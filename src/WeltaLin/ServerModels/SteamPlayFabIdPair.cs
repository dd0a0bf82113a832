/*
 * Keeps a PlayFab server-model object inside a Unity ScriptableObject.
 */
using PlayFab.ServerModels;
using UnityEngine;

namespace WeltaLin.ServerModels {
	public class SteamPlayFabIdPair : ScriptableObject {
		/// <summary>
		/// Not serialized by Unity: private and without [SerializeField].
		/// </summary>
		private PlayFab.ServerModels.SteamPlayFabIdPair _steamPlayFabIdPair;
		
		public PlayFab.ServerModels.SteamPlayFabIdPair steamPlayFabIdPair { 
			get {
				return _steamPlayFabIdPair;
			}
			set{
				this._steamPlayFabIdPair = value;
			}
		}
	}
}
