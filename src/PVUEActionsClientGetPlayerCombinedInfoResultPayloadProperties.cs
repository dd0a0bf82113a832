/*
 * Sends one PlayFab client GetPlayerCombinedInfo request built from the inspector fields and
 * copies the response into PlayMaker FSM variables. OnEnter turns the key arrays and section flags
 * into request parameters and starts the asynchronous call. The success callback first writes the
 * account fields through TheResults, then replaces absent payload sections with empty collections
 * and fills every response array. List sections are stored one element per ScriptableObject
 * wrapper, dictionaries are split into index-aligned key and value arrays, and plain strings and
 * ints are copied directly. The action finishes only on success; on failure it stores the error
 * text and fires errorEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HutongGames.PlayMaker;
using PlayFab;
using UnityEngine;
using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// Request fields are read once, when the state is entered. Response variables are written only
	/// from the callbacks, so until a response arrives they keep whatever values they held before.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves all of the user's different kinds of info.")]
	public class PVUEActionsClientGetPlayerCombinedInfoResultPayloadProperties : FsmStateAction
	{
		[ActionSection("Request Properties")]
		
		[Tooltip("Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set.")]
		public FsmString playfabID;
		[Tooltip("User custom data keys to return. If set to null, all keys will be returned. For users other than yourself, only public data will be returned.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray userDataKeys;
		[Tooltip("User read-only custom data keys to return. If set to null, all keys will be returned. For users other than yourself, only public data will be returned.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray readOnlyDataKeys;

		[ActionSection("Response Properties")]
		
		[Tooltip("Unique PlayFab identifier of the owner of the combined info. (Read Only)")]
		public FsmString responsePlayFabID;
		
		[ActionSection("Response Properties - User Account Info")]
		
		[Tooltip("Unique identifier for the user account. (Read Only)")]
		public FsmString accountInfoPlayFabID;
		[Tooltip("Timestamp indicating when the user account was created. (Read Only)")]
		public FsmString accountInfoCreated;
		[Tooltip("User account name in the PlayFab service. (Read Only)")]
		public FsmString accountInfoUserName;
		[Tooltip("Title-specific information for the user account. Name of the user, as it is displayed in-game. (Read Only)")]
		public FsmString titleInfoDisplayName;
		[Tooltip("Title-specific information for the user account. Source by which the user first joined the game, if known. (Read Only)")]
		public FsmString titleInfoOrigination;
		[Tooltip("Title-specific information for the user account. Timestamp indicating when the user was first associated with this game (this can differ significantly from when the user first registered with PlayFab). (Read Only)")]
		public FsmString titleInfoCreated;
		[Tooltip("Title-specific information for the user account. Timestamp indicating when the user first signed into this game (this can differ from the Created timestamp, as other events, such as issuing a beta key to the user, can associate the title to the user). (Read Only)")]
		public FsmString titleInfoFirstLogin;
		[Tooltip("Timestamp for the last user login for this title. (Read Only)")]
		public FsmString titleInfoLastLogin;
		[Tooltip("Boolean indicating whether or not the user is currently banned for a title. (Read Only)")]
		public FsmBool titleInfoIsBanned;
		[Tooltip("Personal information for the user which is considered more sensitive. This is Email. (Read Only)")]
		public FsmString privateInfoEmail;
		[Tooltip("User Facebook information, if a Facebook account has been linked. Facebook identifier. (Read Only)")]
		public FsmString facebookInfoID;
		[Tooltip("User Facebook information, if a Facebook account has been linked. Facebook full name. (Read Only)")]
		public FsmString facebookInfoName;
		[Tooltip("User Steam information, if a Steam account has been linked. Steam identifier. (Read Only)")]
		public FsmString steamInfoID;
		[Tooltip("User Steam information, if a Steam account has been linked. The country in which the player resides, from Steam data. (Read Only)")]
		public FsmString steamInfoCountry;
		[Tooltip("User Steam information, if a Steam account has been linked. Currency type set in the user Steam account. (Read Only)")]
		public FsmString steamInfoCurrency;
		[Tooltip("User Steam information, if a Steam account has been linked. What stage of game ownership the user is listed as being in, from Steam. (Read Only)")]
		public FsmString steamInfoActivation;
		[Tooltip("User Gamecenter information, if a Gamecenter account has been linked. Gamecenter identifier. (Read Only)")]
		public FsmString gameCenterInfoID;
		[Tooltip("User iOS device information, if an iOS device has been linked. iOS device ID. (Read Only)")]
		public FsmString iOSInfoDeviceID;
		[Tooltip("User Android device information, if an Android device has been linked. Android device ID. (Read Only)")]
		public FsmString androidInfoDeviceID;
		[Tooltip("User Kongregate account information, if a Kongregate account has been linked. Kongregate ID. (Read Only)")]
		public FsmString kongregateInfoID;
		[Tooltip("User Kongregate account information, if a Kongregate account has been linked. Kongregate Username. (Read Only)")]
		public FsmString kongregateInfoName;
		[Tooltip("User PSN account information, if a PSN account has been linked. PSN account ID. (Read Only)")]
		public FsmString PSNInfoAccountID;
		[Tooltip("User PSN account information, if a PSN account has been linked. PSN online ID. (Read Only)")]
		public FsmString PSNInfoOnlineID;
		[Tooltip("User Google account information, if a Google account has been linked. Google ID. (Read Only)")]
		public FsmString googleInfoID;
		[Tooltip("User Google account information, if a Google account has been linked. Email address of the Google account. (Read Only)")]
		public FsmString googleInfoEmail;
		[Tooltip("User Google account information, if a Google account has been linked. Locale of the Google account. (Read Only)")]
		public FsmString googleInfoLocale;
		[Tooltip("User Google account information, if a Google account has been linked. Gender information of the Google account. (Read Only)")]
		public FsmString googleInfoGender;
		[Tooltip("User XBox account information, if a XBox account has been linked. XBox user ID. (Read Only)")]
		public FsmString XBOXInfoID;
		[Tooltip("Custom ID information, if a custom ID has been assigned. Custom ID. (Read Only)")]
		public FsmString customIDInfoID;
		
		/// <summary>
		/// Holds one ItemInstance wrapper per inventory item, in payload order, and is replaced by
		/// a new array on every successful response.
		/// </summary>
		[Tooltip("Array of inventory items in the user's current inventory."), UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(ItemInstance), "", 0, 0, 65536)]
		public FsmArray inventory;
		
		[ActionSection("Response Properties - Virtual Currency And Data")]

		[Tooltip("Array of virtual currency balance(s) belonging to the user. Key of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.String)]
		public FsmArray VirtualCurrency_Keys;
		/// <summary>
		/// Filled from the same dictionary as VirtualCurrency_Keys, so index i of both arrays
		/// describes one currency. Each value is a boxed int.
		/// </summary>
		[Tooltip("Array of virtual currency balance(s) belonging to the user. Value of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.Int)]
		public FsmArray VirtualCurrency_Values;
		[Tooltip("Array of remaining times and timestamps for virtual currencies. Key of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.String)]
		public FsmArray VirtualCurrencyRecharge_Keys;
		/// <summary>
		/// Parallel to VirtualCurrencyRecharge_Keys: each entry wraps the PlayFab recharge record
		/// for the key at the same index.
		/// </summary>
		[Tooltip("Array of remaining times and timestamps for virtual currencies. Value of Key-Value Pair. (Read Only)")]
		[ArrayEditor(typeof(VirtualCurrencyRechargeTime), "", 0, 0, 65536), UIHint(UIHint.Variable)]
		public FsmArray VirtualCurrencyRecharge_Values;
		[Tooltip("User specific custom data. Key of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.String)]
		public FsmArray UserData_Keys;
		[Tooltip("User specific custom data. Value of Key-Value Pair. (Read Only)")]
		[ArrayEditor(typeof(UserDataRecord), "", 0, 0, 65536), UIHint(UIHint.Variable)]
		public FsmArray UserData_Values;
		/// <summary>
		/// Written on every successful response, including when user data was switched off.
		/// </summary>
		[Tooltip("The version of the UserData that was returned. (Read Only)")]
		public FsmInt userDataVersion;
		[Tooltip("User specific read-only data. Key of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.String)]
		public FsmArray UserReadOnlyData_Keys;
		[Tooltip("User specific read-only data. Value of Key-Value Pair. (Read Only)")]
		[ArrayEditor(typeof(UserDataRecord), "", 0, 0, 65536), UIHint(UIHint.Variable)]
		public FsmArray UserReadOnlyData_Values;
		[Tooltip("The version of the Read-Only UserData that was returned. (Read Only)")]
		public FsmInt userReadOnlyDataVersion;

		[ActionSection("Response Properties - Character Results And Player Stats")]

		[Tooltip("List of characters for the user."), UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(CharacterResult), "", 0, 0, 65536)]
		public FsmArray characterList;
		[Tooltip("Inventories for each character for the user."), UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(CharacterInventory), "", 0, 0, 65536)]
		public FsmArray characterInventories;
		/// <summary>
		/// Title data values are plain strings, so they are stored without wrappers. Keys and
		/// values are index-aligned.
		/// </summary>
		[Tooltip("Title data for this title. Key of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.String)]
		public FsmArray TitleData_Keys;
		[Tooltip("Title data for this title. Value of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.String)]
		public FsmArray TitleData_Values;
		[Tooltip("List of statistics for this player."), UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(StatisticValue), "", 0, 0, 65536)]
		public FsmArray playerStatistics;

		[ActionSection("Miscellaneous Properties")]
		
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		/// <summary>
		/// Gates only the success message; the failure message is logged whether or not this is
		/// set.
		/// </summary>
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		/// <summary>
		/// Fired from the error callback for any failed combined-info request, after error has been
		/// set.
		/// </summary>
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		/// <summary>
		/// These five flags are copied into the matching Get flags of the request in OnEnter. The
		/// character list, character inventories, title data and statistics have no flag here.
		/// </summary>
		[Tooltip("If set to false, account info will not be returned. Defaults to true.")]
		public bool getAccountInfo = true;
		[Tooltip("If set to false, inventory will not be returned. Defaults to true. Inventory will never be returned for users other than yourself.")]
		public bool getInventory = true;
		[Tooltip("If set to false, virtual currency balances will not be returned. Defaults to true. Currency balances will never be returned for users other than yourself.")]
		public bool getVirtualCurrency = true;
		[Tooltip("If set to false, custom user data will not be returned. Defaults to true.")]
		public bool getUserData = true;
		[Tooltip("If set to false, read-only user data will not be returned. Defaults to true.")]
		public bool getReadOnlyData = true;

		/// <summary>
		/// Builds the request and starts the call without writing any response variable. The action
		/// stays active until a callback either calls Finish or sends errorEvent.
		/// </summary>
		public override void OnEnter()
		{
			List<string> tUserDataKeys = null;
			// An empty inspector array leaves the key list null instead of sending an empty list.
			// With two entries, "a" and "b", the request carries a list of those two keys in the
			// same order.
			if(userDataKeys.Values.Length > 0)
			{
				tUserDataKeys = new List<string>(userDataKeys.Values.Cast<string>());
			}

			List<string> tReadOnlyDataKeys = null;
			if(readOnlyDataKeys.Values.Length > 0)
			{
				tReadOnlyDataKeys = new List<string>(readOnlyDataKeys.Values.Cast<string>());
			}

			// A fresh parameter object is built on each entry, so flag changes made between
			// entries take effect on the next call.
			PlayFab.ClientModels.GetPlayerCombinedInfoRequestParams requestParams = new PlayFab.ClientModels.GetPlayerCombinedInfoRequestParams ();
			
			requestParams.GetUserAccountInfo = getAccountInfo;
			requestParams.GetUserInventory = getInventory;
			requestParams.GetUserVirtualCurrency = getVirtualCurrency;
			requestParams.GetUserData = getUserData;
			requestParams.GetUserReadOnlyData = getReadOnlyData;
			requestParams.UserDataKeys = tUserDataKeys;
			requestParams.UserReadOnlyDataKeys = tReadOnlyDataKeys;
			// The callback reads these four sections too, so they are always asked for.
			requestParams.GetCharacterList = true;
			requestParams.GetCharacterInventories = true;
			requestParams.GetTitleData = true;
			requestParams.GetPlayerStatistics = true;
			
			PlayFab.ClientModels.GetPlayerCombinedInfoRequest request = new PlayFab.ClientModels.GetPlayerCombinedInfoRequest
			{
				PlayFabId = playfabID.Value,
				InfoRequestParameters = requestParams
			};
			
			// The two lambdas are the success and error callbacks. They run later, after OnEnter
			// has returned.
			PlayFabClientAPI.GetPlayerCombinedInfo(request,
			result =>
			{
				if(log) Debug.Log("PVUELog - Getting User Combined Info was successful (Client)!");
				// Written before anything else and regardless of whether account info came back.
				responsePlayFabID.Value = result.PlayFabId;
				
				// Account fields are written first; if account info was switched off, AccountInfo
				// is absent and the account variables keep their earlier values.
				if (result.InfoResultPayload.AccountInfo != null) TheResults (result);
				
				// A section switched off in the inspector settings, or absent from the payload,
				// reads as empty, so its variables are set to empty arrays.
				PlayFab.ClientModels.InfoResultPayload payload = result.InfoResultPayload;
				// Each assignment writes back into the payload object itself. Because of this, the
				// later reads through result.InfoResultPayload see these empty collections, and
				// every Count, Keys and Values below works without null checks.
				payload.UserInventory = payload.UserInventory ?? new List<PlayFab.ClientModels.ItemInstance>();
				payload.UserVirtualCurrency = payload.UserVirtualCurrency ?? new Dictionary<string, int>();
				payload.UserVirtualCurrencyRechargeTimes = payload.UserVirtualCurrencyRechargeTimes ?? new Dictionary<string, PlayFab.ClientModels.VirtualCurrencyRechargeTime>();
				payload.UserData = payload.UserData ?? new Dictionary<string, PlayFab.ClientModels.UserDataRecord>();
				payload.UserReadOnlyData = payload.UserReadOnlyData ?? new Dictionary<string, PlayFab.ClientModels.UserDataRecord>();
				payload.CharacterList = payload.CharacterList ?? new List<PlayFab.ClientModels.CharacterResult>();
				payload.CharacterInventories = payload.CharacterInventories ?? new List<PlayFab.ClientModels.CharacterInventory>();
				payload.TitleData = payload.TitleData ?? new Dictionary<string, string>();
				payload.PlayerStatistics = payload.PlayerStatistics ?? new List<PlayFab.ClientModels.StatisticValue>();
				// Each PlayFab item is wrapped in a new ItemInstance ScriptableObject so the FSM
				// array can hold it as an object. With 3 items the array gets 3 wrappers, and
				// index 0 wraps the first item.
				ItemInstance[] tInventory = new ItemInstance[result.InfoResultPayload.UserInventory.Count];
				
				for(int i = 0; i < result.InfoResultPayload.UserInventory.Count; i++)
				{
					tInventory[i] = ScriptableObject.CreateInstance<ItemInstance>();
					tInventory[i].itemInstance = result.InfoResultPayload.UserInventory[i];
				}
				
				inventory.Values = tInventory;
				
				// A Dictionary enumerates Keys and Values in matching order, so the two lists stay
				// index-aligned. For {A:100, B:5}, the keys become [A, B] and the values [100, 5].
				List<string> tVirtualCurrencyKeys = new List<string> (result.InfoResultPayload.UserVirtualCurrency.Keys);
				List<int> tVirtualCurrencyValues = new List<int> (result.InfoResultPayload.UserVirtualCurrency.Values);
				
				List<string> tVirtualCurrencyRechargeKeys = new List<string> (result.InfoResultPayload.UserVirtualCurrencyRechargeTimes.Keys);
				List<PlayFab.ClientModels.VirtualCurrencyRechargeTime> tVirtualCurrencyRechargeValues = new List<PlayFab.ClientModels.VirtualCurrencyRechargeTime> (result.InfoResultPayload.UserVirtualCurrencyRechargeTimes.Values);
				
				VirtualCurrency_Keys.Values = tVirtualCurrencyKeys.ToArray();
				
				// FsmArray.Values is an object array, so one of matching length is allocated and
				// each int is boxed into it. An empty currency dictionary yields a zero-length
				// array.
				VirtualCurrency_Values.Values = new object[tVirtualCurrencyValues.Count];

				for(int i = 0; i < tVirtualCurrencyValues.Count; i++)
				{
					VirtualCurrency_Values.Values[i] = Convert.ToInt32(tVirtualCurrencyValues[i]);
				}
				
				VirtualCurrencyRecharge_Keys.Values = tVirtualCurrencyRechargeKeys.ToArray();
				
				// The recharge values list was copied from the same dictionary as the recharge
				// keys, so wrapper i belongs to key i.
				VirtualCurrencyRechargeTime[] tVirtualCurrencyRecharge = new VirtualCurrencyRechargeTime[result.InfoResultPayload.UserVirtualCurrencyRechargeTimes.Count];
				
				for(int i = 0; i < result.InfoResultPayload.UserVirtualCurrencyRechargeTimes.Count; i++)
				{
					tVirtualCurrencyRecharge[i] = ScriptableObject.CreateInstance<VirtualCurrencyRechargeTime>();
					tVirtualCurrencyRecharge[i].virtualCurrencyRechargeTime = tVirtualCurrencyRechargeValues[i];
				}
				
				VirtualCurrencyRecharge_Values.Values = tVirtualCurrencyRecharge;
				
				// Uses the same Keys/Values alignment as the currencies, for both the user data
				// and read-only data dictionaries.
				List<string> tUserDataResultKeys = new List<string> (result.InfoResultPayload.UserData.Keys);
				List<PlayFab.ClientModels.UserDataRecord> tUserDataValues = new List<PlayFab.ClientModels.UserDataRecord> (result.InfoResultPayload.UserData.Values);
				
				List<string> tUserReadOnlyDataKeys = new List<string> (result.InfoResultPayload.UserReadOnlyData.Keys);
				List<PlayFab.ClientModels.UserDataRecord> tUserReadOnlyDataValues = new List<PlayFab.ClientModels.UserDataRecord> (result.InfoResultPayload.UserReadOnlyData.Values);
				
				UserData_Keys.Values = tUserDataResultKeys.ToArray();
				
				// Each PlayFab record gets its own UserDataRecord wrapper, in the same order as
				// UserData_Keys.
				UserDataRecord[] tUserDataRecord = new UserDataRecord[tUserDataValues.Count];
				
				for(int i = 0; i < tUserDataValues.Count; i++)
				{
					tUserDataRecord[i] = ScriptableObject.CreateInstance<UserDataRecord>();
					tUserDataRecord[i].userDataRecord = tUserDataValues[i];
				}
				
				UserData_Values.Values = tUserDataRecord;
				
				// Convert.ToInt32 throws OverflowException if the version exceeds Int32.MaxValue.
				userDataVersion.Value = Convert.ToInt32(result.InfoResultPayload.UserDataVersion);
				
				UserReadOnlyData_Keys.Values = tUserReadOnlyDataKeys.ToArray();
				
				// Mirrors the user data steps for read-only data, producing its own wrapper array
				// and key array.
				UserDataRecord[] tUserReadOnlyDataRecord = new UserDataRecord[tUserReadOnlyDataValues.Count];
				
				for(int i = 0; i < tUserReadOnlyDataValues.Count; i++)
				{
					tUserReadOnlyDataRecord[i] = ScriptableObject.CreateInstance<UserDataRecord>();
					tUserReadOnlyDataRecord[i].userDataRecord = tUserReadOnlyDataValues[i];
				}
				
				UserReadOnlyData_Values.Values = tUserReadOnlyDataRecord;
				
				userReadOnlyDataVersion.Value = Convert.ToInt32(result.InfoResultPayload.UserReadOnlyDataVersion);
				
				// Each character result is wrapped separately; zero characters give an empty
				// array.
				CharacterResult[] tCharacterList = new CharacterResult[result.InfoResultPayload.CharacterList.Count];
				
				for(int i = 0; i < result.InfoResultPayload.CharacterList.Count; i++)
				{
					tCharacterList[i] = ScriptableObject.CreateInstance<CharacterResult>();
					tCharacterList[i].characterResult = result.InfoResultPayload.CharacterList[i];
				}
				
				characterList.Values = tCharacterList;
				
				// Each entry wraps a whole character inventory, not a single item.
				CharacterInventory[] tCharacterInventories = new CharacterInventory[result.InfoResultPayload.CharacterInventories.Count];
				
				for(int i = 0; i < result.InfoResultPayload.CharacterInventories.Count; i++)
				{
					tCharacterInventories[i] = ScriptableObject.CreateInstance<CharacterInventory>();
					tCharacterInventories[i].characterInventory = result.InfoResultPayload.CharacterInventories[i];
				}
				
				characterInventories.Values = tCharacterInventories;
				
				// Title data needs no wrappers: both string lists are converted straight to
				// arrays, with keys and values index-aligned.
				List<string> tTitleDataKeys = new List<string> (result.InfoResultPayload.TitleData.Keys);
				List<string> tTitleDataValues = new List<string> (result.InfoResultPayload.TitleData.Values);
				
				TitleData_Keys.Values = tTitleDataKeys.ToArray();
				TitleData_Values.Values = tTitleDataValues.ToArray();
				
				// Statistics are wrapped one StatisticValue per entry, in payload order.
				StatisticValue[] tStatisticValue = new StatisticValue[result.InfoResultPayload.PlayerStatistics.Count];
				
				for(int i = 0; i < result.InfoResultPayload.PlayerStatistics.Count; i++)
				{
					tStatisticValue[i] = ScriptableObject.CreateInstance<StatisticValue>();
					tStatisticValue[i].statisticValue = result.InfoResultPayload.PlayerStatistics[i];
				}
				
				playerStatistics.Values = tStatisticValue;
				
				// Reached only after every response variable is set, so following states see a
				// complete set. The error callback never calls Finish and leaves through
				// errorEvent instead.
				Finish ();
			},
			errorCall =>
			{
				Debug.Log("PVUELog - There was an error Getting User Combined Info (Client)! The error is: '" + errorCall.Error + "'!");
				
				// The error text is written before the event fires, so the target state can read
				// it on entry.
				error.Value = errorCall.Error.ToString();
				
				Fsm.Event(errorEvent);
			});
		}

		/// <summary>
		/// Copies the account section into the account variables, and is called only when
		/// AccountInfo is non-null. Each linked-account block below is written only when present: a
		/// player with no Steam link, for example, leaves the Steam variables at their earlier
		/// values rather than clearing them.
		/// </summary>
		private void TheResults(PlayFab.ClientModels.GetPlayerCombinedInfoResult result)
		{
			accountInfoPlayFabID.Value = result.InfoResultPayload.AccountInfo.PlayFabId;
			// If these are DateTime values, ToString formats them with the current culture. A
			// nullable without a value gives an empty string.
			accountInfoCreated.Value = result.InfoResultPayload.AccountInfo.Created.ToString();
			accountInfoUserName.Value = result.InfoResultPayload.AccountInfo.Username;
			titleInfoDisplayName.Value = result.InfoResultPayload.AccountInfo.TitleInfo.DisplayName;
			titleInfoOrigination.Value = result.InfoResultPayload.AccountInfo.TitleInfo.Origination.ToString();
			titleInfoCreated.Value = result.InfoResultPayload.AccountInfo.TitleInfo.Created.ToString();
			titleInfoFirstLogin.Value = result.InfoResultPayload.AccountInfo.TitleInfo.FirstLogin.ToString();
			titleInfoLastLogin.Value = result.InfoResultPayload.AccountInfo.TitleInfo.LastLogin.ToString();
			// No ban state from the backend stores false.
			titleInfoIsBanned.Value = result.InfoResultPayload.AccountInfo.TitleInfo.isBanned.GetValueOrDefault();

			if(result.InfoResultPayload.AccountInfo.PrivateInfo != null){ privateInfoEmail.Value = result.InfoResultPayload.AccountInfo.PrivateInfo.Email; }
			if(result.InfoResultPayload.AccountInfo.FacebookInfo != null){
				facebookInfoID.Value = result.InfoResultPayload.AccountInfo.FacebookInfo.FacebookId;
				facebookInfoName.Value = result.InfoResultPayload.AccountInfo.FacebookInfo.FullName;
			}
			if(result.InfoResultPayload.AccountInfo.SteamInfo != null){
				steamInfoID.Value = result.InfoResultPayload.AccountInfo.SteamInfo.SteamId;
				steamInfoCountry.Value = result.InfoResultPayload.AccountInfo.SteamInfo.SteamCountry;
				// Currency and activation status are stored as their ToString() text rather than
				// as typed values.
				steamInfoCurrency.Value = result.InfoResultPayload.AccountInfo.SteamInfo.SteamCurrency.ToString();
				steamInfoActivation.Value = result.InfoResultPayload.AccountInfo.SteamInfo.SteamActivationStatus.ToString();
			}
			if(result.InfoResultPayload.AccountInfo.GameCenterInfo != null){ gameCenterInfoID.Value = result.InfoResultPayload.AccountInfo.GameCenterInfo.GameCenterId; }
			if(result.InfoResultPayload.AccountInfo.IosDeviceInfo != null){ iOSInfoDeviceID.Value = result.InfoResultPayload.AccountInfo.IosDeviceInfo.IosDeviceId; }
			if(result.InfoResultPayload.AccountInfo.AndroidDeviceInfo != null){ androidInfoDeviceID.Value = result.InfoResultPayload.AccountInfo.AndroidDeviceInfo.AndroidDeviceId; }
			if(result.InfoResultPayload.AccountInfo.KongregateInfo != null){
				kongregateInfoID.Value = result.InfoResultPayload.AccountInfo.KongregateInfo.KongregateId;
				kongregateInfoName.Value = result.InfoResultPayload.AccountInfo.KongregateInfo.KongregateName;
			}
			if(result.InfoResultPayload.AccountInfo.PsnInfo != null){
				PSNInfoAccountID.Value = result.InfoResultPayload.AccountInfo.PsnInfo.PsnAccountId;
				PSNInfoOnlineID.Value = result.InfoResultPayload.AccountInfo.PsnInfo.PsnOnlineId;
			}
			if(result.InfoResultPayload.AccountInfo.GoogleInfo != null){
				googleInfoID.Value = result.InfoResultPayload.AccountInfo.GoogleInfo.GoogleId;
				googleInfoEmail.Value = result.InfoResultPayload.AccountInfo.GoogleInfo.GoogleEmail;
				googleInfoGender.Value = result.InfoResultPayload.AccountInfo.GoogleInfo.GoogleGender;
				googleInfoLocale.Value = result.InfoResultPayload.AccountInfo.GoogleInfo.GoogleLocale;
			}
			if(result.InfoResultPayload.AccountInfo.XboxInfo != null){ XBOXInfoID.Value = result.InfoResultPayload.AccountInfo.XboxInfo.XboxUserId; }
			if(result.InfoResultPayload.AccountInfo.CustomIdInfo != null){ customIDInfoID.Value = result.InfoResultPayload.AccountInfo.CustomIdInfo.CustomId; }
		}
	}
}
