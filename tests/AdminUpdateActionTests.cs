/*
 * Exercises admin actions that send changes. Each test fills the action's inputs, runs it with a
 * route and a handler that asserts on the request and returns a result, and checks any outputs
 * afterwards. Most wrapped model inputs are expected to reach the request as the same underlying
 * instances; the virtual currency removal is the one case expected to send fresh copies. Setter
 * actions that take no route build model objects from their FSM inputs and publish them as wrapped
 * arrays. Two tests also go past the plain success path: a second ModifyServerBuild run with an
 * empty timestamp, and a refused reply.
 */
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab.AdminModels;
using Xunit;
using static Helpers;
using W = WeltaLin.AdminModels;

/// <summary>
/// The tests are independent: each one creates the action and the model instances it compares
/// against.
/// </summary>
public class AdminUpdateActionTests
{
	/// <summary>
	/// Unwraps each element of an action's ban array back into a BanInfo, so the three ban tests
	/// can compare the result with the handler's own BanInfo using Assert.Same.
	/// </summary>
	static BanInfo[] Bans(HutongGames.PlayMaker.FsmArray banData) => Array.ConvertAll(banData.Values, Unwrap<BanInfo>);

	[Fact]
	public void ModifyMatchmakerGameModes()
	{
		var mode = new GameModeInfo();
		// The game mode is expected to reach the request unwrapped and as the same instance.
		Run(new PVUEActionsAdminModifyMatchmakerGameModes { buildVersion = S("b1"), gameModes = A(new[] { Wrap<W.GameModeInfo>(mode) }) }, "Admin/ModifyMatchmakerGameModes", (ModifyMatchmakerGameModesRequest r) =>
		{
			Assert.Equal("b1", r.BuildVersion);
			Assert.Same(mode, Assert.Single(r.GameModes));
			return new ModifyMatchmakerGameModesResult();
		});
	}

	[Fact]
	public void ModifyServerBuild()
	{
		// The stamp has whole seconds only; the default DateTime.ToString() form drops fractions,
		// so a stamp with milliseconds could not compare equal after passing through its string
		// form.
		var stamp = new DateTime(2026, 7, 1, 12, 0, 0);
		// The timestamp is given as the string form of stamp, and the request below is expected to
		// carry the DateTime value itself.
		var action = new PVUEActionsAdminModifyServerBuild { buildID = S("b1"), maxGamesPerHost = I(6), minFreeGameSlots = I(2), timeStamp = S(stamp.ToString()), commandLineTemplate = S("-x"), executablePath = S("srv"), activeRegions = A(new[] { Wrap<W.Region>(Region.EUWest) }), comment = S("two") };
		Run(action, "Admin/ModifyServerBuild", (ModifyServerBuildRequest r) =>
		{
			// The request values are compared as one tuple: strings, the two int slot counts, the
			// DateTime and the comment.
			Assert.Equal(("b1", 6, 2, stamp, "-x", "srv", "two"), (r.BuildId, r.MaxGamesPerHost, r.MinFreeGameSlots, r.Timestamp, r.CommandLineTemplate, r.ExecutablePath, r.Comment));
			Assert.Equal(new[] { Region.EUWest }, r.ActiveRegions);
			// The result echoes every input and adds TitleId and Status, which fill outputs that
			// have no matching input.
			return new ModifyServerBuildResult { BuildId = "b1", ActiveRegions = new List<Region> { Region.EUWest }, MaxGamesPerHost = 6, MinFreeGameSlots = 2, CommandLineTemplate = "-x", ExecutablePath = "srv", Comment = "two", Timestamp = stamp, TitleId = "T1", Status = "Available" };
		});
		// The outputs whose names start with "the" are expected to mirror the result, not the
		// inputs.
		Assert.Equal(("b1", 6, 2, "-x", "srv", "two"), (action.theBuildID.Value, action.theMaxGamesPerHost.Value, action.theMinFreeGameSlots.Value, action.theCommandLineTemplate.Value, action.theExecutablePath.Value, action.theComment.Value));
		Assert.Equal((stamp.ToString(), "T1", "Available"), (action.theTimeStamp.Value, action.titleID.Value, action.gameBuildStatus.Value));
		Assert.Equal(Region.EUWest, Unwrap<Region>(Assert.Single(action.theActiveRegions.Values)));

		// The timestamp is optional: left empty, none is sent.
		action.timeStamp = S("");
		// The same action instance is reused, so only timeStamp differs from the first run.
		Run(action, "Admin/ModifyServerBuild", (ModifyServerBuildRequest r) =>
		{
			Assert.Null(r.Timestamp);
			// The reply is minimal (an empty region list and a status), and the run is expected to
			// finish with it.
			return new ModifyServerBuildResult { ActiveRegions = new List<Region>(), Status = "Available" };
		});
	}

	[Fact]
	public void RefundPurchase()
	{
		var action = new PVUEActionsAdminRefundPurchase { playfabID = S("P1"), orderID = S("O1"), reason = S("broken") };
		Run(action, "Admin/RefundPurchase", (RefundPurchaseRequest r) =>
		{
			Assert.Equal(("P1", "O1", "broken"), (r.PlayFabId, r.OrderId, r.Reason));
			return new RefundPurchaseResult { PurchaseStatus = "Refunded" };
		});
		Assert.Equal("Refunded", action.purchaseStatus.Value);
	}

	[Fact]
	public void RemovePlayerTag()
	{
		Run(new PVUEActionsAdminRemovePlayerTag { playfabID = S("P1"), tagName = S("vip") }, "Admin/RemovePlayerTag", (RemovePlayerTagRequest r) =>
		{
			Assert.Equal(("P1", "vip"), (r.PlayFabId, r.TagName));
			return new RemovePlayerTagResult();
		});
	}

	[Fact]
	public void RemoveServerBuild()
	{
		Run(new PVUEActionsAdminRemoveServerBuild { buildID = S("b1") }, "Admin/RemoveServerBuild", (RemoveServerBuildRequest r) =>
		{
			Assert.Equal("b1", r.BuildId);
			return new RemoveServerBuildResult();
		});
	}

	[Fact]
	public void RemoveVirtualCurrencyTypesFinishesOnlyOnTheReply()
	{
		// Each numeric field gets its own value (10, 1, 100), so the three int fields cannot be
		// confused.
		var data = new VirtualCurrencyData { CurrencyCode = "GC", DisplayName = "Gold", InitialDeposit = 10, RechargeRate = 1, RechargeMax = 100 };
		// A local function builds a new input array per call, so the two actions below do not
		// share one.
		HutongGames.PlayMaker.FsmArray Currencies() => A(new[] { Wrap<W.VirtualCurrencyData>(data) });
		Run(new PVUEActionsAdminRemoveVirtualCurrencyTypes { virtualCurrencyDatas = Currencies() }, "Admin/RemoveVirtualCurrencyTypes", (RemoveVirtualCurrencyTypesRequest r) =>
		{
			var sent = Assert.Single(r.VirtualCurrencies);
			// Unlike the other list inputs, the currency sent is expected to be a new
			// VirtualCurrencyData, not the wrapped instance, so the fields are compared one by
			// one.
			Assert.NotSame(data, sent);
			Assert.Equal(("GC", "Gold", 10, 1, 100), (sent.CurrencyCode, sent.DisplayName, sent.InitialDeposit, sent.RechargeRate, sent.RechargeMax));
			return new BlankResult();
		});
		// A second, fresh action is run through RunRefused on the same route, covering the case
		// where the call does not succeed.
		RunRefused(new PVUEActionsAdminRemoveVirtualCurrencyTypes { virtualCurrencyDatas = Currencies() }, "Admin/RemoveVirtualCurrencyTypes");
	}

	[Fact]
	public void ResetCharacterStatistics()
	{
		Run(new PVUEActionsAdminResetCharacterStatistics { playfabID = S("P1"), characterID = S("C1") }, "Admin/ResetCharacterStatistics", (ResetCharacterStatisticsRequest r) =>
		{
			Assert.Equal(("P1", "C1"), (r.PlayFabId, r.CharacterId));
			return new ResetCharacterStatisticsResult();
		});
	}

	[Fact]
	public void ResetUser()
	{
		// Users are expected to be paired by position, so the first user name goes with the first
		// password; the route is "Admin/ResetUsers", plural, unlike the action's name.
		Run(new PVUEActionsAdminResetUser { userNames = A("ada", "bob"), passwords = A("pw1", "pw2") }, "Admin/ResetUsers", (ResetUsersRequest r) =>
		{
			Assert.Equal(new[] { ("ada", "pw1"), ("bob", "pw2") }, r.Users.ConvertAll(u => (u.Username, u.Password)));
			return new ResetUsersResult();
		});
	}

	[Fact]
	public void ResetUserStatistics()
	{
		Run(new PVUEActionsAdminResetUserStatistics { playfabID = S("P1") }, "Admin/ResetUserStatistics", (ResetUserStatisticsRequest r) =>
		{
			Assert.Equal("P1", r.PlayFabId);
			return new ResetUserStatisticsResult();
		});
	}

	[Fact]
	public void ResolvePurchaseDispute()
	{
		// outcome is a plain enum field, not an FSM variable, and is expected in the request
		// unchanged.
		var action = new PVUEActionsAdminResolvePurchaseDispute { playfabID = S("P1"), orderID = S("O1"), reason = S("chargeback"), outcome = ResolutionOutcome.Reinstate };
		Run(action, "Admin/ResolvePurchaseDispute", (ResolvePurchaseDisputeRequest r) =>
		{
			Assert.Equal(("P1", "O1", "chargeback", ResolutionOutcome.Reinstate), (r.PlayFabId, r.OrderId, r.Reason, r.Outcome));
			return new ResolvePurchaseDisputeResult { PurchaseStatus = "Completed" };
		});
		Assert.Equal("Completed", action.purchaseStatus.Value);
	}

	[Fact]
	public void RevokeAllBansForUser()
	{
		var ban = new BanInfo();
		var action = new PVUEActionsAdminRevokeAllBansForUser { playfabID = S("P1") };
		Run(action, "Admin/RevokeAllBansForUser", (RevokeAllBansForUserRequest r) =>
		{
			Assert.Equal("P1", r.PlayFabId);
			return new RevokeAllBansForUserResult { BanData = new List<BanInfo> { ban } };
		});
		// The ban returned by the handler must come back through banData as the same instance.
		Assert.Same(ban, Assert.Single(Bans(action.banData)));
	}

	[Fact]
	public void RevokeBans()
	{
		var ban = new BanInfo();
		// banIDs is an array of separate string variables, and the request's BanIds is expected to
		// list them in the same order.
		var action = new PVUEActionsAdminRevokeBans { banIDs = new[] { S("B1"), S("B2") } };
		Run(action, "Admin/RevokeBans", (RevokeBansRequest r) =>
		{
			Assert.Equal(new[] { "B1", "B2" }, r.BanIds);
			return new RevokeBansResult { BanData = new List<BanInfo> { ban } };
		});
		Assert.Same(ban, Assert.Single(Bans(action.banData)));
	}

	[Fact]
	public void SendAccountRecoveryEmail()
	{
		Run(new PVUEActionsAdminSendAccountRecoveryEmail { email = S("ada@example.org") }, "Admin/SendAccountRecoveryEmail", (SendAccountRecoveryEmailRequest r) =>
		{
			Assert.Equal("ada@example.org", r.Email);
			return new SendAccountRecoveryEmailResult();
		});
	}

	[Fact]
	public void SetCatalogItems()
	{
		var item = new CatalogItem();
		// This action's Catalog takes CatalogItem objects directly, without Wrap, unlike
		// UpdateCatalogItems below, and it sends the same request type to a different route.
		Run(new PVUEActionsAdminSetCatalogItems { CatalogVersion = S("v1"), Catalog = A(new[] { item }) }, "Admin/SetCatalogItems", (UpdateCatalogItemsRequest r) =>
		{
			Assert.Equal("v1", r.CatalogVersion);
			Assert.Same(item, Assert.Single(r.Catalog));
			return new UpdateCatalogItemsResult();
		});
	}

	[Fact]
	public void SetItemGrantProperties()
	{
		// Data_Keys and Data_Values are parallel arrays, and the entry at each position is
		// expected to become one pair in the grant's Data dictionary.
		var grant = new PVUEActionsAdminSetItemGrantProperties.ItemGrants { playfabID = S("P1"), itemID = S("car"), annotation = S("gift"), characterID = S("C1"), Data_Keys = new[] { S("colour") }, Data_Values = new[] { S("red") }, KeysToRemove = new[] { S("old") } };
		// No route is given: the action only builds ItemGrant objects and stores them in
		// itemGrantResults.
		var action = Run(new PVUEActionsAdminSetItemGrantProperties { itemGrants = new[] { grant } });
		var made = Unwrap<ItemGrant>(Assert.Single(action.itemGrantResults.Values));
		Assert.Equal(("P1", "car", "gift", "C1"), (made.PlayFabId, made.ItemId, made.Annotation, made.CharacterId));
		// The single pair "colour" and "red" shows that keys and values are joined by position.
		Assert.Equal(new Dictionary<string, string> { ["colour"] = "red" }, made.Data);
		Assert.Equal(new[] { "old" }, made.KeysToRemove);
	}

	[Fact]
	public void SetStoreItems()
	{
		var item = new StoreItem();
		// SetStoreItems and UpdateStoreItems differ in route only, and both are expected to pass
		// the store item through by identity.
		Run(new PVUEActionsAdminSetStoreItems { storeID = S("shop"), CatalogVersion = S("v1"), store = A(new[] { Wrap<W.StoreItem>(item) }) }, "Admin/SetStoreItems", (UpdateStoreItemsRequest r) =>
		{
			Assert.Equal(("shop", "v1"), (r.StoreId, r.CatalogVersion));
			Assert.Same(item, Assert.Single(r.Store));
			return new UpdateStoreItemsResult();
		});
	}

	[Fact]
	public void SetTitleData()
	{
		Run(new PVUEActionsAdminSetTitleData { key = S("season"), value = S("3") }, "Admin/SetTitleData", (SetTitleDataRequest r) =>
		{
			Assert.Equal(("season", "3"), (r.Key, r.Value));
			return new SetTitleDataResult();
		});
	}

	[Fact]
	public void SetVirtualCurrencyDataProperties()
	{
		// The nested entry type holds FSM variables, and the action is expected to convert each
		// entry into one VirtualCurrencyData.
		var entry = new PVUEActionsAdminSetVirtualCurrencyDataProperties.VirtualCurrencyDatas { currencyCode = S("GC"), displayName = S("Gold"), initialDeposit = I(10), rechargeRate = I(1), rechargeMax = I(100) };
		var action = Run(new PVUEActionsAdminSetVirtualCurrencyDataProperties { virtualCurrencies = new[] { entry } });
		var made = Unwrap<VirtualCurrencyData>(Assert.Single(action.virtualCurrencyDatas.Values));
		Assert.Equal(("GC", "Gold", 10, 1, 100), (made.CurrencyCode, made.DisplayName, made.InitialDeposit, made.RechargeRate, made.RechargeMax));
	}

	[Fact]
	public void SetupPushNotification()
	{
		// overwriteOldARN is a boolean input and is expected to reach the request as
		// OverwriteOldARN = true.
		Run(new PVUEActionsAdminSetupPushNotification { name = S("garage"), platform = S("GCM"), key = S("k"), credential = S("c"), overwriteOldARN = B(true) }, "Admin/SetupPushNotification", (SetupPushNotificationRequest r) =>
		{
			Assert.Equal(("garage", "GCM", "k", "c", true), (r.Name, r.Platform, r.Key, r.Credential, r.OverwriteOldARN));
			return new SetupPushNotificationResult();
		});
	}

	[Fact]
	public void UpdateBans()
	{
		var update = new UpdateBanRequest();
		var ban = new BanInfo();
		// The ban update is wrapped, and the handler expects the very same UpdateBanRequest in the
		// request's list.
		var action = new PVUEActionsAdminUpdateBans { bans = A(new[] { Wrap<W.UpdateBanRequest>(update) }) };
		Run(action, "Admin/UpdateBans", (UpdateBansRequest r) =>
		{
			Assert.Same(update, Assert.Single(r.Bans));
			return new UpdateBansResult { BanData = new List<BanInfo> { ban } };
		});
		Assert.Same(ban, Assert.Single(Bans(action.banData)));
	}

	[Fact]
	public void UpdateCatalogItems()
	{
		var item = new CatalogItem();
		Run(new PVUEActionsAdminUpdateCatalogItems { catalogVersion = S("v1"), catalog = A(new[] { Wrap<W.CatalogItem>(item) }) }, "Admin/UpdateCatalogItems", (UpdateCatalogItemsRequest r) =>
		{
			Assert.Equal("v1", r.CatalogVersion);
			Assert.Same(item, Assert.Single(r.Catalog));
			return new UpdateCatalogItemsResult();
		});
	}

	[Fact]
	public void UpdatePlayerStatisticDefinitions()
	{
		var definition = new PlayerStatisticDefinition();
		// The two enum inputs are plain fields; the route below is singular,
		// "UpdatePlayerStatisticDefinition", though the action's name is plural.
		var action = new PVUEActionsAdminUpdatePlayerStatisticDefinitions { statisticName = S("laps"), versionChangeInterval = StatisticResetIntervalOption.Day, aggregationMethod = StatisticAggregationMethod.Sum };
		Run(action, "Admin/UpdatePlayerStatisticDefinition", (UpdatePlayerStatisticDefinitionRequest r) =>
		{
			Assert.Equal(("laps", StatisticResetIntervalOption.Day, StatisticAggregationMethod.Sum), (r.StatisticName, r.VersionChangeInterval, r.AggregationMethod));
			return new UpdatePlayerStatisticDefinitionResult { Statistic = definition };
		});
		// The result's single definition is stored as one wrapped object, not as an array.
		Assert.Same(definition, Unwrap<PlayerStatisticDefinition>(action.statisticDefinition.Value));
	}

	[Fact]
	public void UpdateRandomResultTables()
	{
		var table = new RandomResultTable();
		// The table is expected to pass through by identity next to the catalog version.
		Run(new PVUEActionsAdminUpdateRandomResultTables { catalogVersion = S("v1"), tables = A(new[] { Wrap<W.RandomResultTable>(table) }) }, "Admin/UpdateRandomResultTables", (UpdateRandomResultTablesRequest r) =>
		{
			Assert.Equal("v1", r.CatalogVersion);
			Assert.Same(table, Assert.Single(r.Tables));
			return new UpdateRandomResultTablesResult();
		});
	}

	[Fact]
	public void UpdateStoreItems()
	{
		var item = new StoreItem();
		Run(new PVUEActionsAdminUpdateStoreItems { storeID = S("shop"), CatalogVersion = S("v1"), store = A(new[] { Wrap<W.StoreItem>(item) }) }, "Admin/UpdateStoreItems", (UpdateStoreItemsRequest r) =>
		{
			Assert.Equal(("shop", "v1"), (r.StoreId, r.CatalogVersion));
			Assert.Same(item, Assert.Single(r.Store));
			return new UpdateStoreItemsResult();
		});
	}

	[Fact]
	public void UpdateUserTitleDisplayName()
	{
		// The output displayNameResponse comes from the result's DisplayName, not from the input.
		var action = new PVUEActionsAdminUpdateUserTitleDisplayName { playfabID = S("P1"), displayName = S("Ada") };
		Run(action, "Admin/UpdateUserTitleDisplayName", (UpdateUserTitleDisplayNameRequest r) =>
		{
			Assert.Equal(("P1", "Ada"), (r.PlayFabId, r.DisplayName));
			return new UpdateUserTitleDisplayNameResult { DisplayName = "Ada" };
		});
		Assert.Equal("Ada", action.displayNameResponse.Value);
	}
}
