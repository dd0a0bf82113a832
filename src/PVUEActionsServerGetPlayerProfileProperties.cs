/*
 * Flattens one wrapped Player Profile, read from an FSM object variable, into many separate FSM
 * variables. OnEnter unwraps the PlayFab server model inside it and writes the scalar fields as
 * strings or an int. It splits each dictionary into a pair of parallel key and value arrays. Every
 * item of the four lists goes into a newly created ScriptableObject wrapper so object arrays can
 * hold it. An optional log line follows, and the action finishes in the frame it was entered, with
 * each run replacing all outputs rather than adding to them.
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
	public class PVUEActionsServerGetPlayerProfileProperties : FsmStateAction
	{
		// Properties
		[ActionSection("Request Properties")]
		[UIHint(UIHint.Variable)]
		[Tooltip("Array of Player Profiles.")]
		[ObjectType(typeof(PlayerProfile))]
		public FsmObject playerProfile;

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
		/// Paired by position with Statistics_Values: the key at index i names the value at index
		/// i.
		/// </summary>
		[Tooltip("Dictionary of player's statistics using only the latest version's value. String Keys of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)] 
		public FsmArray Statistics_Keys;
		[Tooltip("Dictionary of player's statistics using only the latest version's value. Int Values of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.Int, "", 0, 0, 65536)] 
		public FsmArray Statistics_Values;
		/// <summary>
		/// Set from the profile's total through Convert.ToInt32 in OnEnter.
		/// </summary>
		[Tooltip("A sum of player's total purchases in USD across all currencies.. (Read Only)")]
		public FsmInt totalValueToDateInUSD;
		[Tooltip("Dictionary of player's total purchases by currency. String Keys of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)] 
		public FsmArray ValuesToDate_Keys;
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
		/// <summary>
		/// Each entry is a new AdCampaignAttribution created in OnEnter around the matching PlayFab
		/// item.
		/// </summary>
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

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter()	// main part of code executed in this action
		{
			// playerProfile must hold a PlayerProfile. A null or other object gives null here, and
			// the next line throws a NullReferenceException before any output changes.
			PlayerProfile tempGetPlayerProfile = playerProfile.Value as PlayerProfile;

			PlayFab.ServerModels.PlayerProfile _tempGetPlayerProfile = tempGetPlayerProfile.playerProfile;

			playerID.Value = _tempGetPlayerProfile.PlayerId;
			titleID.Value = _tempGetPlayerProfile.TitleId;
			displayName.Value = _tempGetPlayerProfile.DisplayName;
			publisherID.Value = _tempGetPlayerProfile.PublisherId;
			// Origination and the three date fields are stored as the text ToString gives, because
			// their outputs are string variables.
			origination.Value = _tempGetPlayerProfile.Origination.ToString();
			created.Value = _tempGetPlayerProfile.Created.ToString();
			lastLogin.Value = _tempGetPlayerProfile.LastLogin.ToString();
			bannedUntil.Value = _tempGetPlayerProfile.BannedUntil.ToString();
			
			// Get Statistics
			List<string> tempStatisticsKeys = new List<string>(_tempGetPlayerProfile.Statistics.Keys);
			Statistics_Keys.Values = tempStatisticsKeys.ToArray();

			List<int> tempStatisticsValues = new List<int>(_tempGetPlayerProfile.Statistics.Values);
			// Values are boxed into a fresh object array one at a time, because FsmArray.Values is
			// an object array and an int array cannot be assigned to it. The array is sized from
			// the dictionary's count, so every entry gets a slot.
			Statistics_Values.Values = new object[_tempGetPlayerProfile.Statistics.Values.Count];
			for(int i = 0; i < Statistics_Values.Values.Length; i++)
			{
				Statistics_Values.Values[i] = tempStatisticsValues[i];
			}

			// Convert.ToInt32 narrows the total to the int an FsmInt holds, and throws
			// OverflowException if it exceeds 2147483647.
			totalValueToDateInUSD.Value = Convert.ToInt32(_tempGetPlayerProfile.TotalValueToDateInUSD);

			// Get ValuesToDate
			List<string> tempValuesToDateKeys = new List<string>(_tempGetPlayerProfile.ValuesToDate.Keys);
			ValuesToDate_Keys.Values = tempValuesToDateKeys.ToArray();

			// These totals are unsigned. Each is converted to a boxed int, as the array is set up
			// for int elements.
			List<uint> tempValuesToDateValues = new List<uint>(_tempGetPlayerProfile.ValuesToDate.Values);
			ValuesToDate_Values.Values = new object[_tempGetPlayerProfile.ValuesToDate.Values.Count];
			for(int i = 0; i < ValuesToDate_Values.Values.Length; i++)
			{
				// Example: a purchase total of 1500 is stored as the int 1500. A total above
				// 2147483647 makes Convert.ToInt32 throw OverflowException, ending OnEnter before
				// the later outputs are written.
				ValuesToDate_Values.Values[i] = Convert.ToInt32(tempValuesToDateValues[i]);
			}

			// ToArray builds a new array from the tag list, so the variable does not share the
			// list object with the profile.
			tags.Values = _tempGetPlayerProfile.Tags.ToArray();

			// Get Virtual Currency Balances
			List<string> tempVirtualCurrencyBalancesKeys = new List<string>(_tempGetPlayerProfile.VirtualCurrencyBalances.Keys);
			VirtualCurrencyBalances_Keys.Values = tempVirtualCurrencyBalancesKeys.ToArray();

			List<int> tempVirtualCurrencyBalancesValues = new List<int>(_tempGetPlayerProfile.VirtualCurrencyBalances.Values);
			// Filled the same way as Statistics_Values, boxing each balance. With no balances,
			// both the key and value arrays become empty.
			VirtualCurrencyBalances_Values.Values = new object[_tempGetPlayerProfile.VirtualCurrencyBalances.Values.Count];
			for(int i = 0; i < VirtualCurrencyBalances_Values.Values.Length; i++)
			{
				VirtualCurrencyBalances_Values.Values[i] = tempVirtualCurrencyBalancesValues[i];
			}

			// Get AdCampaginAttributions;
			AdCampaignAttribution[] adCampaignAttributionsArray = new AdCampaignAttribution[_tempGetPlayerProfile.AdCampaignAttributions.Count];
			
			// A new ScriptableObject is created for each attribution and handed the PlayFab item
			// at the same position, so output index i matches index i in the profile's list.
			for(int i = 0; i < _tempGetPlayerProfile.AdCampaignAttributions.Count; i++)
			{
				adCampaignAttributionsArray[i] = ScriptableObject.CreateInstance<AdCampaignAttribution>();
				adCampaignAttributionsArray[i].adCampaignAttribution = _tempGetPlayerProfile.AdCampaignAttributions[i];
			}
			// An empty list gives an empty array here, so entries from an earlier run do not
			// remain.
			adCampaignAttributions.Values = adCampaignAttributionsArray;

			// Get PushnotificationRegistrations
			PushNotificationRegistration[] pushNotificationRegistrationsArray = new PushNotificationRegistration[_tempGetPlayerProfile.PushNotificationRegistrations.Count];
			
			// Same pattern as the attributions: one new wrapper per registration, kept in list
			// order.
			for(int i = 0; i < _tempGetPlayerProfile.PushNotificationRegistrations.Count; i++)
			{
				pushNotificationRegistrationsArray[i] = ScriptableObject.CreateInstance<PushNotificationRegistration>();
				pushNotificationRegistrationsArray[i].pushNotificationRegistration = _tempGetPlayerProfile.PushNotificationRegistrations[i];
			}
			pushNotificationRegistrations.Values = pushNotificationRegistrationsArray;

			// Get LinkedAccounts
			PlayerLinkedAccount[] linkedAccountsArray = new PlayerLinkedAccount[_tempGetPlayerProfile.LinkedAccounts.Count];
			
			// Each linked account gets its own new PlayerLinkedAccount wrapper, the type the
			// linked-account actions above read from.
			for(int i = 0; i < _tempGetPlayerProfile.LinkedAccounts.Count; i++)
			{
				linkedAccountsArray[i] = ScriptableObject.CreateInstance<PlayerLinkedAccount>();
				linkedAccountsArray[i].playerLinkedAccount = _tempGetPlayerProfile.LinkedAccounts[i];
			}
			linkedAccounts.Values = linkedAccountsArray;

			// Get PlayerStatistics
			PlayerStatistic[] playerStatisticsArray = new PlayerStatistic[_tempGetPlayerProfile.PlayerStatistics.Count];
			
			// Each statistic is wrapped likewise, one new PlayerStatistic per item in list order.
			for(int i = 0; i < _tempGetPlayerProfile.PlayerStatistics.Count; i++)
			{
				playerStatisticsArray[i] = ScriptableObject.CreateInstance<PlayerStatistic>();
				playerStatisticsArray[i].playerStatistic = _tempGetPlayerProfile.PlayerStatistics[i];
			}
			playerStatistics.Values = playerStatisticsArray;

			// Reached only if every step above ran without throwing, so the message means all
			// outputs were written.
			if(log)
			{
				Debug.Log("PVUELog - Getting Player Profile Properties was successful! (Server)");
			}

			// Finish is called from OnEnter, so the action completes in the same frame the state
			// is entered.
			Finish();
		}

	}
}
