/*
 * Picks one ad campaign attribution out of an FSM array by position and spreads its fields into
 * separate string variables. The selected wrapper is also stored in storeAdCampaignAttributions,
 * so a later action, such as the one that reads properties from a single stored attribution, can
 * use it without indexing again. All work happens synchronously in OnEnter, which then finishes.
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
	[Tooltip("Retrieves the Ad Campaign Attribution Info using the given index.")]
	public class PVUEActionsServerGetAdCampaignAttributionPropertiesFromIndex : FsmStateAction {
		#region RequestProperties
		[ActionSection("Request Properties")]
		[UIHint(UIHint.Variable)]
		[Tooltip("Array of Ad Campaign Attributions.")]
		[ArrayEditor(typeof(AdCampaignAttribution), "", 0, 0, 65536)]
		public FsmArray adCampaignAttributions;
		[Tooltip("The index of the value in the array.")]
		public FsmInt index;
		#endregion

		#region ResponseProperties
		[ActionSection("Response Properties")]
		[Tooltip("Attribution network name. (Read Only)")]
		public FsmString platform;
		[Tooltip("Attribution campaign identifier. (Read Only)")]
		public FsmString campaignID;
		[Tooltip("UTC time stamp of attribution. (Read Only)")]
		public FsmString attributeAt;
		[ObjectType(typeof(AdCampaignAttribution))]
		[Tooltip("Store the current Player Profile.")]
		[UIHint(UIHint.Variable)]
		public FsmObject storeAdCampaignAttributions;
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
			// index is zero-based and must lie in 0..Length-1 of the array; with three entries,
			// index 2 reads the last one. The element must be this wrapper type for the as cast to
			// give a value.
			AdCampaignAttribution ad = adCampaignAttributions.Values[index.Value] as AdCampaignAttribution;
			var attribution = ad.adCampaignAttribution;
			platform.Value = attribution.Platform;
			campaignID.Value = attribution.CampaignId;
			// ToString formats the time stamp with its default formatting, not a fixed pattern.
			attributeAt.Value = attribution.AttributedAt.ToString();
			// Keeps the chosen wrapper itself in an object variable, so other actions can read it
			// without the array or the index.
			storeAdCampaignAttributions.Value = ad;
			if (log) { Debug.Log("PVUELog - Getting Ad Campaign Attribution Properties was successful!"); }
			Finish();
		}
	}
}
