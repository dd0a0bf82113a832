/*
 * Exercises PlayMaker actions for client routes. Two readers for statistic versions are compared:
 * the plain one is expected to take the first element even when an index is supplied, and the
 * FromIndex one takes the element at the index. Calling actions follow the same route and handler
 * pattern as the admin tests. The combined-info test first runs with every section requested, then
 * turns sections off one by one and checks what each output holds when its part of the reply is
 * missing.
 */
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker.Actions;
using PlayFab.ClientModels;
using Xunit;
using static Helpers;
using W = WeltaLin.ClientModels;

public class ClientActionTests
{
	/// <summary>
	/// Every expected time string is built from this base value and offsets from it.
	/// </summary>
	static readonly DateTime Day = new DateTime(2026, 3, 1);

	/// <summary>
	/// Returns two versions that differ in every checked field: the first sets only a name and
	/// version ("wins", 2), and the second also sets all four times ("laps", 7), so it is clear
	/// which element a reader picked.
	/// </summary>
	static W.PlayerStatisticVersion[] Versions()
	{
		var second = new PlayerStatisticVersion { StatisticName = "laps", Version = 7, ActivationTime = Day, DeactivationTime = Day.AddDays(1), ScheduledActivationTime = Day.AddDays(2), ScheduledDeactivationTime = Day.AddDays(3) };
		return new[] { Wrap<W.PlayerStatisticVersion>(new PlayerStatisticVersion { StatisticName = "wins", Version = 2 }), Wrap<W.PlayerStatisticVersion>(second) };
	}

	[Fact]
	public void StatisticVersionReaderTakesTheFirst()
	{
		// Although an index is supplied, the expected values ("wins", 2) are those of the first
		// version, so this reader is expected to ignore the index.
		var action = Run(new PVUEActionsClientGetPlayerStatisticVersionProperties { playerStatistics = A(Versions()), index = I(1) });
		Assert.Equal("wins", action.statisticName.Value);
		Assert.Equal(2, action.version.Value);
	}

	[Fact]
	public void StatisticVersionReaderAtAnIndex()
	{
		var versions = Versions();
		// The same array through the FromIndex reader is expected to give the second version
		// ("laps", 7) and its four time strings.
		var action = Run(new PVUEActionsClientGetPlayerStatisticVersionPropertiesFromIndex { playerStatistics = A(versions), index = I(1) });
		Assert.Equal("laps", action.statisticName.Value);
		Assert.Equal(7, action.version.Value);
		Assert.Equal(Day.ToString(), action.activationTime.Value);
		Assert.Equal(Day.AddDays(1).ToString(), action.deactivationTime.Value);
		Assert.Equal(Day.AddDays(2).ToString(), action.scheduledActivationTime.Value);
		Assert.Equal(Day.AddDays(3).ToString(), action.scheduledDeactivationTime.Value);
		// versions is kept in a local, so Assert.Same can check that the stored value is the
		// wrapper at the index.
		Assert.Same(versions[1], action.storeStatistics.Value);
	}

	[Fact]
	public void AddUsernamePassword()
	{
		// The inputs are the capitalised fields, and the result's Username is expected in
		// theUserName.
		var action = new PVUEActionsClientAddUsernamePassword { UserName = S("ada"), Email = S("ada@example.org"), Password = S("secret") };
		Run(action, "Client/AddUsernamePassword", (AddUsernamePasswordRequest r) =>
		{
			Assert.Equal(("ada", "ada@example.org", "secret"), (r.Username, r.Email, r.Password));
			return new AddUsernamePasswordResult { Username = "ada" };
		});
		Assert.Equal("ada", action.theUserName.Value);
	}

	[Fact]
	public void ClientErrorPath()
	{
		// This runs the refused path only; the success path of the same action is covered by
		// RestoreIOSPurchases below.
		RunRefused(new PVUEActionsClientRestoreIOSPurchases { receiptData = S("receipt") }, "Client/RestoreIOSPurchases");
	}

	[Fact]
	public void GetPlayerCombinedInfo()
	{
		// Each model is a separate fresh object, so Assert.Same can tell which output received
		// which one.
		var item = new ItemInstance();
		var recharge = new VirtualCurrencyRechargeTime();
		var record = new UserDataRecord();
		var readOnly = new UserDataRecord();
		var character = new CharacterResult();
		var characterInventory = new CharacterInventory();
		var statistic = new StatisticValue();
		// One user-data key is given and none for read-only data, and the two are expected to be
		// sent differently.
		var action = new PVUEActionsClientGetPlayerCombinedInfoResultPayloadProperties { playfabID = S("P1"), userDataKeys = Strings("garage"), readOnlyDataKeys = Strings() };
		Run(action, "Client/GetPlayerCombinedInfo", (GetPlayerCombinedInfoRequest r) =>
		{
			Assert.Equal("P1", r.PlayFabId);
			var p = r.InfoRequestParameters;
			// With the flags left at their defaults, every section of the combined info is
			// expected to be requested.
			Assert.True(p.GetUserAccountInfo && p.GetUserInventory && p.GetUserVirtualCurrency && p.GetUserData && p.GetUserReadOnlyData);
			Assert.True(p.GetCharacterList && p.GetCharacterInventories && p.GetTitleData && p.GetPlayerStatistics);
			Assert.Equal(new[] { "garage" }, p.UserDataKeys);
			// An empty list of read-only keys is expected to be sent as null rather than as an
			// empty list.
			Assert.Null(p.UserReadOnlyDataKeys);
			return new GetPlayerCombinedInfoResult
			{
				PlayFabId = "P1",
				InfoResultPayload = new InfoResultPayload
				{
					AccountInfo = new AccountInfo
					{
						PlayFabId = "P1", Username = "ada", Created = Day,
						TitleInfo = new TitleInfo { DisplayName = "Ada", Origination = "Android", isBanned = false, Created = Day, FirstLogin = Day, LastLogin = Day.AddDays(1) },
						SteamInfo = new SteamInfo { SteamId = "S1", SteamCountry = "TR", SteamCurrency = "TRY", SteamActivationStatus = "Activated" },
						AndroidDeviceInfo = new AndroidDeviceInfo { AndroidDeviceId = "droid" }
					},
					UserInventory = new List<ItemInstance> { item },
					UserVirtualCurrency = new Dictionary<string, int> { ["GC"] = 120 },
					UserVirtualCurrencyRechargeTimes = new Dictionary<string, VirtualCurrencyRechargeTime> { ["GC"] = recharge },
					UserData = new Dictionary<string, UserDataRecord> { ["garage"] = record },
					UserDataVersion = 4,
					UserReadOnlyData = new Dictionary<string, UserDataRecord> { ["rank"] = readOnly },
					UserReadOnlyDataVersion = 9,
					CharacterList = new List<CharacterResult> { character },
					CharacterInventories = new List<CharacterInventory> { characterInventory },
					TitleData = new Dictionary<string, string> { ["season"] = "3" },
					PlayerStatistics = new List<StatisticValue> { statistic }
				}
			};
		});
		Assert.Equal("P1", action.responsePlayFabID.Value);
		Assert.Equal(("P1", "ada", Day.ToString()), (action.accountInfoPlayFabID.Value, action.accountInfoUserName.Value, action.accountInfoCreated.Value));
		Assert.Equal(("Ada", "Android", Day.AddDays(1).ToString()), (action.titleInfoDisplayName.Value, action.titleInfoOrigination.Value, action.titleInfoLastLogin.Value));
		Assert.False(action.titleInfoIsBanned.Value);
		Assert.Equal(("S1", "TR", "TRY"), (action.steamInfoID.Value, action.steamInfoCountry.Value, action.steamInfoCurrency.Value));
		Assert.Equal("droid", action.androidInfoDeviceID.Value);
		// The result has no Facebook info, so that output is expected to be null.
		Assert.Null(action.facebookInfoID.Value);
		Assert.Same(item, Unwrap<ItemInstance>(Assert.Single(action.inventory.Values)));
		Assert.Equal(new object[] { "GC" }, action.VirtualCurrency_Keys.Values);
		// The currency dictionary is expected to be split into parallel key and value arrays.
		Assert.Equal(new object[] { 120 }, action.VirtualCurrency_Values.Values);
		Assert.Same(recharge, Unwrap<VirtualCurrencyRechargeTime>(Assert.Single(action.VirtualCurrencyRecharge_Values.Values)));
		Assert.Equal(new object[] { "garage" }, action.UserData_Keys.Values);
		Assert.Same(record, Unwrap<UserDataRecord>(Assert.Single(action.UserData_Values.Values)));
		Assert.Equal(4, action.userDataVersion.Value);
		Assert.Same(readOnly, Unwrap<UserDataRecord>(Assert.Single(action.UserReadOnlyData_Values.Values)));
		Assert.Equal(9, action.userReadOnlyDataVersion.Value);
		Assert.Same(character, Unwrap<CharacterResult>(Assert.Single(action.characterList.Values)));
		Assert.Same(characterInventory, Unwrap<CharacterInventory>(Assert.Single(action.characterInventories.Values)));
		Assert.Equal(new object[] { "3" }, action.TitleData_Values.Values);
		Assert.Same(statistic, Unwrap<StatisticValue>(Assert.Single(action.playerStatistics.Values)));

		// Sections switched off come back absent: their arrays empty, no ban state read as not
		// banned, and without account info the account variables keep their values.
		action.getInventory = action.getVirtualCurrency = action.getUserData = action.getReadOnlyData = false;
		// Only TitleInfo with an origination is returned, so nothing in the reply says whether the
		// player is banned.
		Run(action, "Client/GetPlayerCombinedInfo", (GetPlayerCombinedInfoRequest r) => new GetPlayerCombinedInfoResult { InfoResultPayload = new InfoResultPayload { AccountInfo = new AccountInfo { TitleInfo = new TitleInfo { Origination = "Android" } } } });
		Assert.False(action.titleInfoIsBanned.Value);
		Assert.Empty(action.inventory.Values);
		Assert.Empty(action.VirtualCurrencyRecharge_Values.Values);
		Assert.Empty(action.UserData_Values.Values);
		Assert.Empty(action.UserReadOnlyData_Values.Values);
		// The character and statistic flags stay on, yet their arrays are expected to be empty
		// because the reply leaves those sections out.
		Assert.Empty(action.characterList.Values);
		Assert.Empty(action.playerStatistics.Values);
		// The next check relies on the previous run having set the origination, so these runs must
		// stay in this order.
		action.getAccountInfo = false;
		Run(action, "Client/GetPlayerCombinedInfo", (GetPlayerCombinedInfoRequest r) => new GetPlayerCombinedInfoResult { InfoResultPayload = new InfoResultPayload() });
		Assert.Equal("Android", action.titleInfoOrigination.Value);
	}

	[Fact]
	public void RegisterForIOSPushNotifications()
	{
		// The route is "Client/RegisterForIOSPushNotification", singular, though the action's name
		// is plural.
		Run(new PVUEActionsClientRegisterForIOSPushNotifications { deviceToken = S("token"), sendConfirmation = B(true), confirmationMessage = S("hi") }, "Client/RegisterForIOSPushNotification", (RegisterForIOSPushNotificationRequest r) =>
		{
			Assert.Equal(("token", true, "hi"), (r.DeviceToken, r.SendPushNotificationConfirmation, r.ConfirmationMessage));
			return new RegisterForIOSPushNotificationResult();
		});
	}

	[Fact]
	public void RestoreIOSPurchases()
	{
		Run(new PVUEActionsClientRestoreIOSPurchases { receiptData = S("receipt") }, "Client/RestoreIOSPurchases", (RestoreIOSPurchasesRequest r) =>
		{
			Assert.Equal("receipt", r.ReceiptData);
			return new RestoreIOSPurchasesResult();
		});
	}

	[Fact]
	public void ValidateIOSReceipt()
	{
		// purchasePrice is an int input (199) and is expected to reach the request unchanged, next
		// to the currency code.
		Run(new PVUEActionsClientValidateIOSReceipt { receiptData = S("receipt"), currencyCode = S("USD"), purchasePrice = I(199) }, "Client/ValidateIOSReceipt", (ValidateIOSReceiptRequest r) =>
		{
			Assert.Equal(("receipt", "USD", 199), (r.ReceiptData, r.CurrencyCode, r.PurchasePrice));
			return new ValidateIOSReceiptResult();
		});
	}
}
