/*
 * Wraps one PlayFab server-model object in a ScriptableObject with an unchecked get/set property.
 */
using PlayFab.ServerModels;
using UnityEngine;

namespace WeltaLin.ServerModels {
	public class TitleNewsItem : ScriptableObject {
		private PlayFab.ServerModels.TitleNewsItem _titleNewsItem;
		
		public PlayFab.ServerModels.TitleNewsItem titleNewsItem { 
			get {
				return _titleNewsItem;
			}
			set{
				this._titleNewsItem = value;
			}
		}
	}
}
