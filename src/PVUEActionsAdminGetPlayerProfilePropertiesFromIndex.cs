/*
 * Selects one profile wrapper from an array variable by index and unpacks it into PlayMaker
 * variables. Scalars become strings and an int, each dictionary becomes a pair of position-matched
 * key and value arrays, tags become a string array, and nested lists become arrays of fresh
 * ScriptableObject wrappers. The unpacking matches the single-object profile action; the array
 * lookup and the stored wrapper are the additions. OnEnter does everything, logs success when log
 * is on, and calls Finish.
 */
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Player Profile Info using the given index.")]
    public class PVUEActionsAdminGetPlayerProfilePropertiesFromIndex : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(PlayerProfile), "", 0, 0, 65536)]
        [Tooltip("Array of Player Profiles.")]
        public FsmArray playerProfiles;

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
        [ObjectType(typeof(PlayerProfile))]
        [UIHint(UIHint.Variable)]
        [Tooltip("Store the current Player Profile.")]
        public FsmObject storePlayerProfile;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // index.Value must address an existing element. With three profiles only 0, 1 and 2
            // work, and any other value throws before any output changes. A non-profile element
            // makes the as-cast give null, and the next line then throws.
            var getPlayerProfile = playerProfiles.Values[index.Value] as global::WeltaLin.AdminModels.PlayerProfile;
            // The remaining outputs are all read from this inner profile, while the wrapper is
            // kept for storePlayerProfile.
            var playerProfileResult = getPlayerProfile.playerProfile;

            playerID.Value = playerProfileResult.PlayerId;
            titleID.Value = playerProfileResult.TitleId;
            displayName.Value = playerProfileResult.DisplayName;
            publisherID.Value = playerProfileResult.PublisherId;
            // Origination and the dates are stored as their ToString text to fit the string
            // outputs.
            origination.Value = playerProfileResult.Origination.ToString();
            created.Value = playerProfileResult.Created.ToString();
            lastLogin.Value = playerProfileResult.LastLogin.ToString();
            bannedUntil.Value = playerProfileResult.BannedUntil.ToString();

            // The key array and value array are filled from two enumerations of Statistics and are
            // meant to be read as pairs by index. For level 7 and score 300, the arrays hold
            // level, score and 7, 300. An empty dictionary yields two empty arrays.
            List<string> keysList = new List<string>(playerProfileResult.Statistics.Keys);
            // string[] is accepted as object[] through array covariance, so no per-element copy is
            // needed here.
            Statistics_Keys.Values = keysList.ToArray();

            List<int> valuesList = new List<int>(playerProfileResult.Statistics.Values);
            // The ints must be boxed one by one, because an int[] is not an object[]; the array
            // length matches the statistic count.
            Statistics_Values.Values = new object[playerProfileResult.Statistics.Values.Count];
            for (var i = 0; i < Statistics_Values.Values.Length; i++)
            {
                Statistics_Values.Values[i] = valuesList[i];
            }

            // Narrowing to int through Convert.ToInt32 throws when the total does not fit in an
            // int.
            totalValueToDateInUSD.Value = Convert.ToInt32(playerProfileResult.TotalValueToDateInUSD);

            // These keys line up by position with ValuesToDate_Values, just as the statistics
            // arrays do.
            List<string> keysList_ValuesToDate = new List<string>(playerProfileResult.ValuesToDate.Keys);
            ValuesToDate_Keys.Values = keysList_ValuesToDate.ToArray();

            // Each unsigned value is stored as a boxed int, the variable's Int element type.
            List<uint> valuesList_ValuesToDate = new List<uint>(playerProfileResult.ValuesToDate.Values);
            // The loop walks exactly as many entries as the dictionary holds, matching the list
            // built from its values.
            ValuesToDate_Values.Values = new object[playerProfileResult.ValuesToDate.Values.Count];
            for (var i = 0; i < ValuesToDate_Values.Values.Length; i++)
            {
                ValuesToDate_Values.Values[i] = Convert.ToInt32(valuesList_ValuesToDate[i]);
            }

            // Tags have no paired array, and an empty tag list gives an empty array.
            tags.Values = playerProfileResult.Tags.ToArray();

            // Currency balances use the same position pairing: a code at index 1 of the keys array
            // names the balance at index 1 of the values array.
            List<string> keysList_VirtualCurrencyBalances = new List<string>(playerProfileResult.VirtualCurrencyBalances.Keys);
            VirtualCurrencyBalances_Keys.Values = keysList_VirtualCurrencyBalances.ToArray();

            List<int> valuesList_VirtualCurrencyBalances = new List<int>(playerProfileResult.VirtualCurrencyBalances.Values);
            // These balances are int already, so the loop only boxes them.
            VirtualCurrencyBalances_Values.Values = new object[playerProfileResult.VirtualCurrencyBalances.Values.Count];
            for (var i = 0; i < VirtualCurrencyBalances_Values.Values.Length; i++)
            {
                VirtualCurrencyBalances_Values.Values[i] = valuesList_VirtualCurrencyBalances[i];
            }

            // Each nested list is rebuilt as an array of the same length, holding one new wrapper
            // per entry, because the output variable's element type is the wrapper class.
            var adCampaignAttributionsArray = new AdCampaignAttribution[playerProfileResult.AdCampaignAttributions.Count];

            for (var i = 0; i < playerProfileResult.AdCampaignAttributions.Count; i++)
            {
                // CreateInstance needs a ScriptableObject type and makes new wrappers on each
                // entry to the state.
                adCampaignAttributionsArray[i] = ScriptableObject.CreateInstance<AdCampaignAttribution>();
                adCampaignAttributionsArray[i].adCampaignAttribution = playerProfileResult.AdCampaignAttributions[i];
            }

            // The typed array becomes Values through array covariance.
            adCampaignAttributions.Values = adCampaignAttributionsArray;

            // Push registrations, linked accounts and player statistics below repeat the same
            // wrap-and-assign steps.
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
                // Elements of linkedAccounts are PlayerLinkedAccount wrappers, so they can feed
                // the index-based linked account action.
                linkedAccountsArray[i].playerLinkedAccount = playerProfileResult.LinkedAccounts[i];
            }

            linkedAccounts.Values = linkedAccountsArray;

            var playerStatisticsArray = new PlayerStatistic[playerProfileResult.PlayerStatistics.Count];

            for (var i = 0; i < playerProfileResult.PlayerStatistics.Count; i++)
            {
                playerStatisticsArray[i] = ScriptableObject.CreateInstance<PlayerStatistic>();
                playerStatisticsArray[i].playerStatistic = playerProfileResult.PlayerStatistics[i];
            }

            // All four nested lists have now been replaced with freshly built wrapper arrays.
            playerStatistics.Values = playerStatisticsArray;

            // The chosen wrapper is stored after every other output, so later actions can use this
            // profile without the array and index.
            storePlayerProfile.Value = getPlayerProfile;


            // The success line is logged only once every output, including the stored wrapper, has
            // been written.
            if (log)
            {
                Debug.Log("PVUELog - Getting Player Profile Properties was successful! (Admin)");
            }

            // Finish runs inside OnEnter, so the action completes on entry.
            Finish();
        }
    }
}
