/*
 * Wraps a PlayFab admin AdCampaignAttribution in a ScriptableObject, so it can be held where Unity
 * objects are expected.
 */
using PlayFab.AdminModels;
using UnityEngine;

namespace WeltaLin.AdminModels {
	public class AdCampaignAttribution : ScriptableObject {
		private PlayFab.AdminModels.AdCampaignAttribution _adCampaignAttribution;
		
		/// <summary>
		/// Stores and returns the same reference, and is null until assigned.
		/// </summary>
		public PlayFab.AdminModels.AdCampaignAttribution adCampaignAttribution { 
			get {
				return _adCampaignAttribution;
			}
			set{
				this._adCampaignAttribution = value;
			}
		}
	}
}
