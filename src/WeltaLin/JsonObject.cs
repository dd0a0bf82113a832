using PlayFab.Json;
using UnityEngine;

namespace WeltaLin {
	/// <summary>
	/// Wraps a PlayFab JSON object so it can be stored in a UnityEngine.Object array.
	/// </summary>
	public class JsonObject : ScriptableObject {
		private PlayFab.Json.JsonObject _jsonObject;
		
		public PlayFab.Json.JsonObject jsonObject { 
			get {
				return _jsonObject;
			}
			set{
				this._jsonObject = value;
			}
		}
	}
}
