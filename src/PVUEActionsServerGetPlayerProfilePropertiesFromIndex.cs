/*
 * Picks one wrapped Player Profile from an array by index and flattens it into separate FSM
 * variables. OnEnter unwraps the PlayFab server model and writes the scalar fields as strings or
 * an int. Each dictionary is split into parallel key and value arrays, and every item of the four
 * lists is put into a newly created ScriptableObject wrapper. The picked profile wrapper is kept
 * in storePlayerProfile, an optional log line follows, and the action finishes in the same frame.
 * Every run overwrites all outputs.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System;
using PlayFab;
using System.Collections.Generic;
using System.Linq;
using WeltaLin;
using WeltaLin.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Player Profile Info using the given index.")]
	public class PVUEActionsServerGetPlayerProfilePropertiesFromIndex : FsmStateAction
	{
		// Properties
		[ActionSection("Request Properties")]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(PlayerProfile), "", 0, 0, 65536)] 
		[Tooltip("Array of Player Profiles.")]
		public FsmArray playerProfiles;
		/// <summary>
		/// Zero-based position in playerProfiles, read once on entry.
		/// </summary>
		[Tooltip("The index of the value in the array.")]
		public FsmInt index;

		[ActionSection("Response Properties")]
        [Tooltip("PlayFab Player ID. (Read Only)")]
		public FsmString playerID;
		[Tooltip("Title ID this profile applies to. (Read Only)")]
		public FsmString titleID;
		[Tooltip("Player Display Name. (Read Only)")]
		public FsmString displayName;
		[Tooltip("Publisher this player belongs to. (Read Only)")]
		public FsmString publisherID;
   		[Tooltip("Player account origination. (Read Only)")]
		public FsmString origination;
        [Tooltip("Player record created. (Read Only)")]
		public FsmString created;
        [Tooltip("Last login. (Read Only)")]
		public FsmString lastLogin;
		[Tooltip("Banned until UTC Date. If permanent ban this is set for 20 years after the original ban date. (Read Only)")]
		public FsmString bannedUntil;
		/// <summary>
		/// Paired by position with Statistics_Values, so key i and value i come from the same
		/// dictionary entry.
		/// </summary>
		[Tooltip("Dictionary of player's statistics using only the latest version's value. String Keys of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)] 
		public FsmArray Statistics_Keys;
		[Tooltip("Dictionary of player's statistics using only the latest version's value. Int Values of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.Int, "", 0, 0, 65536)] 
		public FsmArray Statistics_Values;
		[Tooltip("A sum of player's total purchases in USD across all currencies.. (Read Only)")]
		public FsmInt totalValueToDateInUSD;
		[Tooltip("Dictionary of player's total purchases by currency. String Keys of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)] 
		public FsmArray ValuesToDate_Keys;
		/// <summary>
		/// Holds the per-currency totals as ints after conversion in OnEnter, in the same order as
		/// ValuesToDate_Keys.
		/// </summary>
		[Tooltip("Dictionary of player's total purchases by currency. Int Values of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.Int, "", 0, 0, 65536)] 
		public FsmArray ValuesToDate_Values;
		[Tooltip("List of player's tags for segmentation. (Read Only)")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)] 
		public FsmArray tags;
		[Tooltip("Dictionary of player's virtual currency balances. String Keys of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)] 
		public FsmArray VirtualCurrencyBalances_Keys;
		[Tooltip("Dictionary of player's virtual currency balances. Int Values of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.Int, "", 0, 0, 65536)] 
		public FsmArray VirtualCurrencyBalances_Values;
		[UIHint(UIHint.Variable)]
		[Tooltip("Array of ad campaigns player has been attributed to.")]
		[ArrayEditor(typeof(AdCampaignAttribution), "", 0, 0, 65536)] 
		public FsmArray adCampaignAttributions;
		[UIHint(UIHint.Variable)]
		[Tooltip("Array of configured push notification end points.")]
		[ArrayEditor(typeof(PushNotificationRegistration), "", 0, 0, 65536)] 
		public FsmArray pushNotificationRegistrations;
		[UIHint(UIHint.Variable)]
		[Tooltip("Array of third party accounts linked to this player.")]
		[ArrayEditor(typeof(PlayerLinkedAccount), "", 0, 0, 65536)] 
		public FsmArray linkedAccounts;
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(PlayerStatistic), "", 0, 0, 65536)] 
		[Tooltip("Array of player statistics.")]
		public FsmArray playerStatistics;
		/// <summary>
		/// Receives the picked wrapper object itself, not the PlayFab model inside it.
		/// </summary>
		[UIHint(UIHint.Variable)]
		[Tooltip("Store the current Player Profile.")]
		[ObjectType(typeof(PlayerProfile))]
		public FsmObject storePlayerProfile;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter()	// main part of code executed in this action
		{
			// index must be between 0 and the array length minus one. For example, with two
			// profiles, index 1 picks the second and index 2 throws IndexOutOfRangeException. An
			// element of another type becomes null and fails on the next line.
			PlayerProfile tempPlayerProfile = playerProfiles.Values[index.Value] as PlayerProfile;

			PlayFab.ServerModels.PlayerProfile _tempPlayerProfile = tempPlayerProfile.playerProfile;

			playerID.Value = _tempPlayerProfile.PlayerId;
			titleID.Value = _tempPlayerProfile.TitleId;
			displayName.Value = _tempPlayerProfile.DisplayName;
			publisherID.Value = _tempPlayerProfile.PublisherId;
			// Origination and the three dates are kept as their ToString text, because the outputs
			// are string variables.
			origination.Value = _tempPlayerProfile.Origination.ToString();
			created.Value = _tempPlayerProfile.Created.ToString();
			lastLogin.Value = _tempPlayerProfile.LastLogin.ToString();
			bannedUntil.Value = _tempPlayerProfile.BannedUntil.ToString();
			
			// Get Statistics
			List<string> tempStatisticsKeys = new List<string>(_tempPlayerProfile.Statistics.Keys);
			Statistics_Keys.Values = tempStatisticsKeys.ToArray();

			List<int> tempStatisticsValues = new List<int>(_tempPlayerProfile.Statistics.Values);
			// A fresh object array is filled with boxed ints, since FsmArray.Values is an object
			// array and an int array cannot be assigned to it directly.
			Statistics_Values.Values = new object[_tempPlayerProfile.Statistics.Values.Count];
			for(int i = 0; i < Statistics_Values.Values.Length; i++)
			{
				Statistics_Values.Values[i] = tempStatisticsValues[i];
			}

			// Narrowed to int for the FsmInt; Convert.ToInt32 throws OverflowException above
			// 2147483647.
			totalValueToDateInUSD.Value = Convert.ToInt32(_tempPlayerProfile.TotalValueToDateInUSD);

			// Get ValuesToDate
			List<string> tempValuesToDateKeys = new List<string>(_tempPlayerProfile.ValuesToDate.Keys);
			ValuesToDate_Keys.Values = tempValuesToDateKeys.ToArray();

			// The uint values are converted to boxed ints, the array's element type.
			List<uint> tempValuesToDateValues = new List<uint>(_tempPlayerProfile.ValuesToDate.Values);
			ValuesToDate_Values.Values = new object[_tempPlayerProfile.ValuesToDate.Values.Count];
			for(int i = 0; i < ValuesToDate_Values.Values.Length; i++)
			{
				// Example: a total of 250 becomes the int 250. A total above 2147483647 makes
				// Convert.ToInt32 throw OverflowException, leaving later outputs unwritten.
				ValuesToDate_Values.Values[i] = Convert.ToInt32(tempValuesToDateValues[i]);
			}

			// ToArray gives a new array, separate from the profile's tag list.
			tags.Values = _tempPlayerProfile.Tags.ToArray();

			// Get Virtual Currency Balances
			List<string> tempVirtualCurrencyBalancesKeys = new List<string>(_tempPlayerProfile.VirtualCurrencyBalances.Keys);
			VirtualCurrencyBalances_Keys.Values = tempVirtualCurrencyBalancesKeys.ToArray();

			List<int> tempVirtualCurrencyBalancesValues = new List<int>(_tempPlayerProfile.VirtualCurrencyBalances.Values);
			// Sized from the balance count, so with no balances the value array, like the key
			// array, ends up empty.
			VirtualCurrencyBalances_Values.Values = new object[_tempPlayerProfile.VirtualCurrencyBalances.Values.Count];
			for(int i = 0; i < VirtualCurrencyBalances_Values.Values.Length; i++)
			{
				VirtualCurrencyBalances_Values.Values[i] = tempVirtualCurrencyBalancesValues[i];
			}

			// Get AdCampaginAttributions;
			AdCampaignAttribution[] adCampaignAttributionsArray = new AdCampaignAttribution[_tempPlayerProfile.AdCampaignAttributions.Count];
			
			// Each attribution gets a new ScriptableObject wrapper holding the PlayFab item at the
			// same position, keeping list order.
			for(int i = 0; i < _tempPlayerProfile.AdCampaignAttributions.Count; i++)
			{
				adCampaignAttributionsArray[i] = ScriptableObject.CreateInstance<AdCampaignAttribution>();
				adCampaignAttributionsArray[i].adCampaignAttribution = _tempPlayerProfile.AdCampaignAttributions[i];
			}
			adCampaignAttributions.Values = adCampaignAttributionsArray;

			// Get PushnotificationRegistrations
			PushNotificationRegistration[] pushNotificationRegistrationsArray = new PushNotificationRegistration[_tempPlayerProfile.PushNotificationRegistrations.Count];
			
			// Registrations are wrapped the same way, one new wrapper per item.
			for(int i = 0; i < _tempPlayerProfile.PushNotificationRegistrations.Count; i++)
			{
				pushNotificationRegistrationsArray[i] = ScriptableObject.CreateInstance<PushNotificationRegistration>();
				pushNotificationRegistrationsArray[i].pushNotificationRegistration = _tempPlayerProfile.PushNotificationRegistrations[i];
			}
			pushNotificationRegistrations.Values = pushNotificationRegistrationsArray;

			// Get LinkedAccounts
			PlayerLinkedAccount[] linkedAccountsArray = new PlayerLinkedAccount[_tempPlayerProfile.LinkedAccounts.Count];
			
			// Linked accounts are wrapped in new PlayerLinkedAccount objects, the type the
			// linked-account actions above read from.
			for(int i = 0; i < _tempPlayerProfile.LinkedAccounts.Count; i++)
			{
				linkedAccountsArray[i] = ScriptableObject.CreateInstance<PlayerLinkedAccount>();
				linkedAccountsArray[i].playerLinkedAccount = _tempPlayerProfile.LinkedAccounts[i];
			}
			linkedAccounts.Values = linkedAccountsArray;

			// Get PlayerStatistics
			PlayerStatistic[] playerStatisticsArray = new PlayerStatistic[_tempPlayerProfile.PlayerStatistics.Count];
			
			// Statistics are wrapped likewise, one new PlayerStatistic per item in list order.
			for(int i = 0; i < _tempPlayerProfile.PlayerStatistics.Count; i++)
			{
				playerStatisticsArray[i] = ScriptableObject.CreateInstance<PlayerStatistic>();
				playerStatisticsArray[i].playerStatistic = _tempPlayerProfile.PlayerStatistics[i];
			}
			playerStatistics.Values = playerStatisticsArray;

			// Stored after all other outputs, so it is set only if every earlier step succeeded.
			storePlayerProfile.Value = tempPlayerProfile;

			// The message is reached only when nothing above threw.
			if(log)
			{
				Debug.Log("PVUELog - Getting Player Profile Properties was successful!");
			}

			Finish();
		}

	}
}
