/*
 * Unpacks a player profile, held as a wrapper in one object variable, into PlayMaker variables.
 * Scalar fields become strings and an int. Each dictionary becomes a parallel key array and value
 * array, tags become a string array, and each nested list becomes an array of newly created
 * wrapper objects. PlayMaker arrays hold object[], so dictionaries are split into two arrays read
 * pairwise by position, and nested entries are each placed in their own ScriptableObject wrapper.
 * OnEnter does the whole conversion in one pass, logs success when log is on, and calls Finish.
 */
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Player Profile properties.")]
    public class PVUEActionsAdminGetPlayerProfileProperties : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [ObjectType(typeof(PlayerProfile))]
        [UIHint(UIHint.Variable)]
        [Tooltip("Array of Player Profiles.")]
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
        [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
        [Tooltip("Dictionary of player's statistics using only the latest version's value. String Keys of Key-Value Pair. (Read Only)")]
        public FsmArray Statistics_Keys;
        [ArrayEditor(VariableType.Int, "", 0, 0, 65536)]
        [Tooltip("Dictionary of player's statistics using only the latest version's value. Int Values of Key-Value Pair. (Read Only)")]
        public FsmArray Statistics_Values;
        [Tooltip("A sum of player's total purchases in USD across all currencies.. (Read Only)")]
        public FsmInt totalValueToDateInUSD;
        [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
        [Tooltip("Dictionary of player's total purchases by currency. String Keys of Key-Value Pair. (Read Only)")]
        public FsmArray ValuesToDate_Keys;
        [ArrayEditor(VariableType.Int, "", 0, 0, 65536)]
        [Tooltip("Dictionary of player's total purchases by currency. Int Values of Key-Value Pair. (Read Only)")]
        public FsmArray ValuesToDate_Values;
        [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
        [Tooltip("List of player's tags for segmentation. (Read Only)")]
        public FsmArray tags;
        [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
        [Tooltip("Dictionary of player's virtual currency balances. String Keys of Key-Value Pair. (Read Only)")]
        public FsmArray VirtualCurrencyBalances_Keys;
        [ArrayEditor(VariableType.Int, "", 0, 0, 65536)]
        [Tooltip("Dictionary of player's virtual currency balances. Int Values of Key-Value Pair. (Read Only)")]
        public FsmArray VirtualCurrencyBalances_Values;
        [ArrayEditor(typeof(AdCampaignAttribution), "", 0, 0, 65536)]
        [UIHint(UIHint.Variable)]
        [Tooltip("Array of ad campaigns player has been attributed to.")]
        public FsmArray adCampaignAttributions;
        [ArrayEditor(typeof(PushNotificationRegistration), "", 0, 0, 65536)]
        [UIHint(UIHint.Variable)]
        [Tooltip("Array of configured push notification end points.")]
        public FsmArray pushNotificationRegistrations;
        [ArrayEditor(typeof(PlayerLinkedAccount), "", 0, 0, 65536)]
        [UIHint(UIHint.Variable)]
        [Tooltip("Array of third party accounts linked to this player.")]
        public FsmArray linkedAccounts;
        [ArrayEditor(typeof(PlayerStatistic), "", 0, 0, 65536)]
        [UIHint(UIHint.Variable)]
        [Tooltip("Array of player statistics.")]
        public FsmArray playerStatistics;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // playerProfile must hold a PlayerProfile wrapper. For an empty variable or another
            // type, the as-cast gives null and the next line throws.
            var getPlayerProfile = playerProfile.Value as global::WeltaLin.AdminModels.PlayerProfile;
            // Every output below is read from this inner profile.
            var playerProfileResult = getPlayerProfile.playerProfile;
            
            playerID.Value = playerProfileResult.PlayerId;
            titleID.Value = playerProfileResult.TitleId;
            displayName.Value = playerProfileResult.DisplayName;
            publisherID.Value = playerProfileResult.PublisherId;
            // Origination and the three date fields are turned into text with ToString because
            // their outputs are string variables.
            origination.Value = playerProfileResult.Origination.ToString();
            created.Value = playerProfileResult.Created.ToString();
            lastLogin.Value = playerProfileResult.LastLogin.ToString();
            bannedUntil.Value = playerProfileResult.BannedUntil.ToString();

            // Keys and values go into two arrays filled by two enumerations of Statistics, to be
            // read as pairs by position. For kills 5 and deaths 2, the arrays come out as kills,
            // deaths and 5, 2. An empty dictionary gives two empty arrays.
            List<string> keysList = new List<string>(playerProfileResult.Statistics.Keys);
            // The string array is assigned directly, since a string[] converts to object[] by
            // array covariance.
            Statistics_Keys.Values = keysList.ToArray();

            List<int> valuesList = new List<int>(playerProfileResult.Statistics.Values);
            // An int[] cannot be assigned to object[], so a new object[] of the same count is made
            // and the loop boxes each int into it.
            Statistics_Values.Values = new object[playerProfileResult.Statistics.Values.Count];
            for(var i = 0; i < Statistics_Values.Values.Length; i++)
            {
                Statistics_Values.Values[i] = valuesList[i];
            }

            // Convert.ToInt32 narrows the total to the FsmInt's int, and a total outside int's
            // range makes Convert throw.
            totalValueToDateInUSD.Value = Convert.ToInt32(playerProfileResult.TotalValueToDateInUSD);

            // Purchase keys follow the same split as Statistics and pair with ValuesToDate_Values
            // by position.
            List<string> keysList_ValuesToDate = new List<string>(playerProfileResult.ValuesToDate.Keys);
            ValuesToDate_Keys.Values = keysList_ValuesToDate.ToArray();

            // These values are unsigned; each is converted to a boxed int to match the variable's
            // Int element type, and a total above int.MaxValue makes Convert.ToInt32 throw.
            List<uint> valuesList_ValuesToDate = new List<uint>(playerProfileResult.ValuesToDate.Values);
            // The array is sized from the dictionary's count, so the loop visits every value
            // copied into the list above.
            ValuesToDate_Values.Values = new object[playerProfileResult.ValuesToDate.Values.Count];
            for (var i = 0; i < ValuesToDate_Values.Values.Length; i++)
            {
                ValuesToDate_Values.Values[i] = Convert.ToInt32(valuesList_ValuesToDate[i]);
            }

            // Tags become a flat array with no paired values, and an empty tag list gives an empty
            // array.
            tags.Values = playerProfileResult.Tags.ToArray();

            // Currency balances are split the same way: a balance of 100 under one currency code
            // puts that code at index 0 of the keys array and 100 at index 0 of the values array.
            List<string> keysList_VirtualCurrencyBalances = new List<string>(playerProfileResult.VirtualCurrencyBalances.Keys);
            VirtualCurrencyBalances_Keys.Values = keysList_VirtualCurrencyBalances.ToArray();

            List<int> valuesList_VirtualCurrencyBalances = new List<int>(playerProfileResult.VirtualCurrencyBalances.Values);
            // Balances are already int, so each is boxed without the conversion that ValuesToDate
            // needs.
            VirtualCurrencyBalances_Values.Values = new object[playerProfileResult.VirtualCurrencyBalances.Values.Count];
            for (var i = 0; i < VirtualCurrencyBalances_Values.Values.Length; i++)
            {
                VirtualCurrencyBalances_Values.Values[i] = valuesList_VirtualCurrencyBalances[i];
            }
            
            // The output array's length equals the list count, so an empty list gives an empty
            // array. Each entry gets its own wrapper because the variable's element type is the
            // wrapper class.
            var adCampaignAttributionsArray = new AdCampaignAttribution[playerProfileResult.AdCampaignAttributions.Count];

            for (var i = 0; i < playerProfileResult.AdCampaignAttributions.Count; i++)
            {
                // CreateInstance requires a ScriptableObject type, and it builds a fresh wrapper
                // on every entry to the state; wrappers from an earlier run are not reused.
                adCampaignAttributionsArray[i] = ScriptableObject.CreateInstance<AdCampaignAttribution>();
                adCampaignAttributionsArray[i].adCampaignAttribution = playerProfileResult.AdCampaignAttributions[i];
            }

            // The typed wrapper array is assigned to Values as object[] through array covariance.
            adCampaignAttributions.Values = adCampaignAttributionsArray;

            // Push registrations, linked accounts and player statistics below follow the same
            // wrap-and-assign pattern.
            var pushNotificationRegistrationsArray = new PushNotificationRegistration[playerProfileResult.PushNotificationRegistrations.Count];

            for (var i = 0; i < playerProfileResult.PushNotificationRegistrations.Count; i++)
            {
                pushNotificationRegistrationsArray[i] = ScriptableObject.CreateInstance<PushNotificationRegistration>();
                pushNotificationRegistrationsArray[i].pushNotificationRegistration = playerProfileResult.PushNotificationRegistrations[i];
            }

            pushNotificationRegistrations.Values = pushNotificationRegistrationsArray;

            var linkedAccountsArray = new PlayerLinkedAccount[playerProfileResult.LinkedAccounts.Count];

            for (var i = 0; i < playerProfileResult.LinkedAccounts.Count; i++)
            {
                linkedAccountsArray[i] = ScriptableObject.CreateInstance<PlayerLinkedAccount>();
                // These wrappers are the type the linked account actions read, so an element of
                // linkedAccounts can feed the index-based linked account action.
                linkedAccountsArray[i].playerLinkedAccount = playerProfileResult.LinkedAccounts[i];
            }

            linkedAccounts.Values = linkedAccountsArray;

            var playerStatisticsArray = new PlayerStatistic[playerProfileResult.PlayerStatistics.Count];

            for (var i = 0; i < playerProfileResult.PlayerStatistics.Count; i++)
            {
                playerStatisticsArray[i] = ScriptableObject.CreateInstance<PlayerStatistic>();
                playerStatisticsArray[i].playerStatistic = playerProfileResult.PlayerStatistics[i];
            }

            // After this assignment all four nested lists have been replaced with fresh wrapper
            // arrays.
            playerStatistics.Values = playerStatisticsArray;

            // Logging comes after every output is written, so the console line marks a completed
            // unpack.
            if (log)
            {
                Debug.Log("PVUELog - Getting Player Profile Properties was successful! (Admin)");
            }

            // Finish is called inside OnEnter, so the action completes on entry.
            Finish();
        }
    }
}
