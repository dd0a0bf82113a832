using PlayFab.AdminModels;
using UnityEngine;

namespace WeltaLin.AdminModels {
	/// <summary>
	/// Wraps the admin model record so it can be stored in a UnityEngine.Object array.
	/// </summary>
	public class ContentInfo : ScriptableObject {
		private PlayFab.AdminModels.ContentInfo _contentInfo;
		
		public PlayFab.AdminModels.ContentInfo contentInfo { 
			get {
				return _contentInfo;
			}
			set{
				this._contentInfo = value;
			}
		}
	}
}
