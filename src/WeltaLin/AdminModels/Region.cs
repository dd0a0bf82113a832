using PlayFab.AdminModels;
using UnityEngine;

namespace WeltaLin.AdminModels {
	/// <summary>
	/// Wraps the admin model record so it can be stored in a UnityEngine.Object array.
	/// </summary>
	public class Region : ScriptableObject {
		private PlayFab.AdminModels.Region _region;
		
		public PlayFab.AdminModels.Region region { 
			get {
				return _region;
			}
			set{
				this._region = value;
			}
		}
	}
}
