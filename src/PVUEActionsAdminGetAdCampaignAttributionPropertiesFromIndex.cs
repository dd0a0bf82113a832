/*
 * Reads the AdCampaignAttribution wrapper at a chosen index of an FSM array. It copies the
 * attribution's platform, campaign id and attribution time into string outputs, and stores the
 * wrapper itself in an object variable. Nothing is written back to the array.
 */
using System;
using UnityEngine;
using PlayFab;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
[Tooltip("Retrieves the Ad Campaign Attribution Info using the given index.")]
public class PVUEActionsAdminGetAdCampaignAttributionPropertiesFromIndex :FsmStateAction
{
		[ActionSection("Request Properties")]

		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(AdCampaignAttribution), "", 0, 0, 65536)]
		[Tooltip("Array of Ad Campaign Attributions.")]
		public FsmArray adCampaignAttributions;
		
		[Tooltip("The index of the value in the array.")]
		public FsmInt index;

		[ActionSection("Response Properties")]

		[Tooltip("Attribution network name. (Read Only)")]
		public FsmString platform;
		
		[Tooltip("Attribution campaign identifier. (Read Only)")]
		public FsmString campaignID;

		[Tooltip("UTC time stamp of attribution. (Read Only)")]
		public FsmString attributeAt;

		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(AdCampaignAttribution))]
		[Tooltip("Store the current Player Profile.")]
		public FsmObject storeAdCampaignAttributions;
		
		[ActionSection("Miscellaneous Properties")]
		
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;


		public override void OnEnter()
		{
			// The index must lie within the array and the element must be an
			// AdCampaignAttribution; otherwise the 'as' cast yields null and the next line throws.
			AdCampaignAttribution adCampaignAttribution = adCampaignAttributions.Values[index.Value] as AdCampaignAttribution;
			PlayFab.AdminModels.AdCampaignAttribution attribution = adCampaignAttribution.adCampaignAttribution;

			//Read Only
			platform.Value = attribution.Platform;
			campaignID.Value = attribution.CampaignId;
			// The timestamp is turned into text with the default ToString, so its format follows
			// the current culture.
			attributeAt.Value = attribution.AttributedAt.ToString ();

			// Keeps a reference to the same wrapper, so later actions can use the whole record
			// rather than only the copied fields.
			storeAdCampaignAttributions.Value = adCampaignAttribution;

			if (log) 
			{
				Debug.Log( "PVUELog - Getting Ad Campaign Attribution Properties was successful! (Admin)");
			}

			Finish ();  

		}
}

}
