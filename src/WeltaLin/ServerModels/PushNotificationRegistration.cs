/*
 * Holds one PlayFab server-model object in a ScriptableObject behind a get/set property.
 */
using PlayFab.ServerModels;
using UnityEngine;

namespace WeltaLin.ServerModels {
	public class PushNotificationRegistration : ScriptableObject {
		/// <summary>
		/// Unity skips this private field when serializing, as it lacks [SerializeField].
		/// </summary>
		private PlayFab.ServerModels.PushNotificationRegistration _pushNotificationRegistration;
		
		public PlayFab.ServerModels.PushNotificationRegistration pushNotificationRegistration { 
			get {
				return _pushNotificationRegistration;
			}
			set{
				this._pushNotificationRegistration = value;
			}
		}
	}
}
