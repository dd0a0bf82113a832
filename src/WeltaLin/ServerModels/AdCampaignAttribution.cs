/*
 * Wraps a PlayFab server AdCampaignAttribution in a ScriptableObject; it is separate from the
 * admin wrapper of the same name.
 */
using PlayFab.ServerModels;
using UnityEngine;

namespace WeltaLin.ServerModels {
	public class AdCampaignAttribution : ScriptableObject {
		private PlayFab.ServerModels.AdCampaignAttribution _adCampaignAttribution;
		
		/// <summary>
		/// Passes the reference through unchanged; null until assigned.
		/// </summary>
		public PlayFab.ServerModels.AdCampaignAttribution adCampaignAttribution { 
			get {
				return _adCampaignAttribution;
			}
			set{
				this._adCampaignAttribution = value;
			}
		}
	}
}
