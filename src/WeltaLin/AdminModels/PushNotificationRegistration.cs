using PlayFab.AdminModels;
using UnityEngine;

namespace WeltaLin.AdminModels {
	/// <summary>
	/// Wraps the admin model record so it can be stored in a UnityEngine.Object array.
	/// </summary>
	public class PushNotificationRegistration : ScriptableObject {
		private PlayFab.AdminModels.PushNotificationRegistration _pushNotificationRegistration;
		
		public PlayFab.AdminModels.PushNotificationRegistration pushNotificationRegistration { 
			get {
				return _pushNotificationRegistration;
			}
			set{
				this._pushNotificationRegistration = value;
			}
		}
	}
}
