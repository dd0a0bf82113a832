/*
 * Copies the fields of a stored ad campaign attribution into separate FSM string variables so
 * later actions can use them. The wrapper object is read from adCampaignAttribution and its inner
 * attribution record is unpacked. The platform, campaign id and attribution time are then written
 * out. Nothing is sent to the server, and the action finishes within the same OnEnter call.
 */
namespace HutongGames.PlayMaker.Actions {
	using WeltaLin.ServerModels;
	using PlayFab;
	using PlayFab.ServerModels;
	using System;
	using UnityEngine;
	using UnityEngine.Events;
	using AdCampaignAttribution = WeltaLin.ServerModels.AdCampaignAttribution;

	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Ad Campaign Attribution properties.")]
	public class PVUEActionsServerGetAdCampaignAttributionProperties : FsmStateAction {
		#region RequestProperties
		[ActionSection("Request Properties")]
		[ObjectType(typeof(AdCampaignAttribution))]
		[Tooltip("Array of Ad Campaign Attributions.")]
		[UIHint(UIHint.Variable)]
		public FsmObject adCampaignAttribution;
		#endregion

		#region ResponseProperties
		[ActionSection("Response Properties")]
		[Tooltip("Attribution network name. (Read Only)")]
		public FsmString platform;
		[Tooltip("Attribution campaign identifier. (Read Only)")]
		public FsmString campaignID;
		[Tooltip("UTC time stamp of attribution. (Read Only)")]
		public FsmString attributeAt;
		#endregion

		#region MiscProperties
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		#endregion

		public override void OnEnter() {
			// The variable must hold this wrapper type; the as cast gives null for any other
			// object.
			AdCampaignAttribution ad = adCampaignAttribution.Value as AdCampaignAttribution;
			var attribution = ad.adCampaignAttribution; 
			platform.Value = attribution.Platform;
			campaignID.Value = attribution.CampaignId;
			// The time stamp becomes text through ToString, so its format follows that value's
			// default formatting rather than a fixed pattern.
			attributeAt.Value = attribution.AttributedAt.ToString();
			if (log) { Debug.Log("PVUELog - Getting Ad Campaign Attribution Properties was successful! (Server)"); }
			Finish();
		}
	}
}
