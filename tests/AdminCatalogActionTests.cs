/*
 * Checks the PlayMaker admin actions that either build or read PlayFab admin model objects on
 * their own, or send an admin request and store the reply. Local actions are run with the action
 * alone. Each one either appends one new wrapped model to the array it is given, or reads the
 * fields of the element at an index. Remote actions are run with an endpoint path and a handler.
 * The handler asserts the request the action built and returns a reply, and the test then reads
 * the action's outputs. Catalog is shared with AdminDataActionTests, so both files index catalogs
 * the same way.
 */
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab.AdminModels;
using Xunit;
using static Helpers;
using W = WeltaLin.AdminModels;

public class AdminCatalogActionTests
{
	/// <summary>
	/// Index 0 always holds a blank CatalogItem and index 1 holds the given one. A test reads its
	/// item with index 1, and can use index 0 to see how an action treats an item with nothing set.
	/// </summary>
	internal static FsmArray Catalog(CatalogItem item) => A(new[] { Wrap<W.CatalogItem>(new CatalogItem()), Wrap<W.CatalogItem>(item) });

	[Fact]
	public void AdminErrorPath()
	{
		// This uses the same action, inputs and path as AddPlayerTag below, but runs through
		// RunRefused instead of a handler. The AddPlayerTag test covers the other side of the same
		// call.
		RunRefused(new PVUEActionsAdminAddPlayerTag { playfabID = S("P1"), tagName = S("vip") }, "Admin/AddPlayerTag");
	}

	[Fact]
	public void AddCatalogItemProperties()
	{
		var consumable = new CatalogItemConsumableInfo();
		// The amounts are given as ints and read back as uint prices: 500 becomes
		// VirtualCurrencyPrices["GC"] == 500u and 199 becomes RealCurrencyPrices["USD"] == 199u.
		var action = Run(new PVUEActionsAdminAddCatalogItemProperties
		{
			catalogItems = A(new W.CatalogItem[0]), itemID = S("car"), itemClass = S("vehicle"), catalogVersion = S("v1"), displayName = S("Car"), description = S("Fast"), customData = S("{\"hp\":300}"),
			VirtualCurrency_Currencies = A("GC"), VirtualCurrency_Amounts = A(500), RealCurrency_Currencies = Strings("USD"), RealCurrency_Amounts = A(199), tags = Strings("new"),
			consumable = O(Wrap<W.CatalogItemConsumableInfo>(consumable)), canBecomeCharacter = B(true), isStackable = B(true), isTradable = B(false), itemUrl = S("http://localhost/car.png")
		});
		var item = Unwrap<CatalogItem>(Assert.Single(action.catalogItems.Values));
		Assert.Equal(("car", "vehicle", "v1", "Car", "Fast", "{\"hp\":300}"), (item.ItemId, item.ItemClass, item.CatalogVersion, item.DisplayName, item.Description, item.CustomData));
		Assert.Equal(500u, item.VirtualCurrencyPrices["GC"]);
		Assert.Equal(199u, item.RealCurrencyPrices["USD"]);
		Assert.Equal(new[] { "new" }, item.Tags);
		// Same rather than Equal: the consumable wrapper is unwrapped to the very object passed
		// in, not to a copy.
		Assert.Same(consumable, item.Consumable);
		// No container input is set, and the item's Container stays null.
		Assert.Null(item.Container);
		Assert.Equal((true, true, false, "http://localhost/car.png"), (item.CanBecomeCharacter, item.IsStackable, item.IsTradable, item.ItemImageUrl));
	}

	[Fact]
	public void AddGameModeInfoProperties()
	{
		var first = Wrap<W.GameModeInfo>(new GameModeInfo());
		var action = Run(new PVUEActionsAdminAddGameModeInfoProperties { gameModes = A(new[] { first }), gameModeType = S("race"), minPlayerCount = I(2), maxPlayerCount = I(8) });
		// The existing wrapper stays at index 0 as the same object and the new mode lands at index
		// 1, so the action appends to the array rather than replacing it.
		Assert.Same(first, action.gameModes.Values[0]);
		var mode = Unwrap<GameModeInfo>(action.gameModes.Values[1]);
		// Player counts go in as ints and come out as uints: 2 and 8 become 2u and 8u.
		Assert.Equal(("race", 2u, 8u), (mode.Gamemode, mode.MinPlayerCount, mode.MaxPlayerCount));
	}

	[Fact]
	public void AddPlayerTag()
	{
		Run(new PVUEActionsAdminAddPlayerTag { playfabID = S("P1"), tagName = S("vip") }, "Admin/AddPlayerTag", (AddPlayerTagRequest r) =>
		{
			Assert.Equal(("P1", "vip"), (r.PlayFabId, r.TagName));
			return new AddPlayerTagResult();
		});
	}

	[Fact]
	public void AddRandomResultTableProperties()
	{
		var node = new ResultTableNode();
		var action = Run(new PVUEActionsAdminAddRandomResultTableProperties { tableID = S("drops"), resultNodes = A(new[] { Wrap<W.ResultTableNode>(node) }), randomResultTables = A(new W.RandomResultTable[0]) });
		var table = Unwrap<RandomResultTable>(Assert.Single(action.randomResultTables.Values));
		Assert.Equal("drops", table.TableId);
		// The node given in resultNodes ends up in the table's Nodes as the same instance,
		// unwrapped from its W.ResultTableNode wrapper.
		Assert.Same(node, Assert.Single(table.Nodes));
	}

	[Fact]
	public void AddResultTableNodeProperties()
	{
		// The item type is passed as an FsmEnum holding the PlayFab ResultTableNodeType value, and
		// it comes back unchanged on the node, next to the int weight 5.
		var action = Run(new PVUEActionsAdminAddResultTableNodeProperties { resultItemType = new FsmEnum { Value = ResultTableNodeType.TableId }, resultItem = S("rare"), weight = I(5), resultNodes = A(new W.ResultTableNode[0]) });
		var node = Unwrap<ResultTableNode>(Assert.Single(action.resultNodes.Values));
		Assert.Equal((ResultTableNodeType.TableId, "rare", 5), (node.ResultItemType, node.ResultItem, node.Weight));
	}

	[Fact]
	public void AddServerBuild()
	{
		var stamp = new DateTime(2026, 5, 1);
		var action = new PVUEActionsAdminAddServerBuild { buildID = S("b1"), maxGamesPerHost = I(4), minFreeGameSlots = I(1), commandLineTemplate = S("-port 7777"), executablePath = S("server.exe"), activeRegions = A(new[] { Wrap<W.Region>(Region.EUWest) }), comment = S("first") };
		Run(action, "Admin/AddServerBuild", (AddServerBuildRequest r) =>
		{
			Assert.Equal(("b1", 4, 1, "-port 7777", "server.exe", "first"), (r.BuildId, r.MaxGamesPerHost, r.MinFreeGameSlots, r.CommandLineTemplate, r.ExecutablePath, r.Comment));
			// The wrapped region input reaches the request unwrapped as a plain Region list.
			Assert.Equal(new[] { Region.EUWest }, r.ActiveRegions);
			return new AddServerBuildResult { BuildId = "b1", ActiveRegions = new List<Region> { Region.USCentral }, MaxGamesPerHost = 4, MinFreeGameSlots = 1, CommandLineTemplate = "-port 7777", ExecutablePath = "server.exe", Comment = "first", TitleId = "T1", Timestamp = stamp, Status = "Available" };
		});
		Assert.Equal(("b1", 4, 1, "-port 7777", "server.exe", "first"), (action.theBuildID.Value, action.theMaxGamesPerHost.Value, action.theMinFreeGameSlots.Value, action.theCommandLineTemplate.Value, action.theExecutablePath.Value, action.theComment.Value));
		// The request carried EUWest and the reply carries USCentral, so finding USCentral here
		// shows the regions output is filled from the reply, not from the inputs.
		Assert.Equal(Region.USCentral, Unwrap<Region>(Assert.Single(action.theActiveRegions.Values)));
		// The timestamp output is the reply's DateTime turned into text with ToString(), so it
		// follows the current culture's format.
		Assert.Equal((stamp.ToString(), "T1", "Available"), (action.timeStamp.Value, action.titleID.Value, action.gameBuildStatus.Value));
	}

	[Fact]
	public void AddStoreItemProperties()
	{
		var action = Run(new PVUEActionsAdminAddStoreItemProperties { storeItems = A(new W.StoreItem[0]), itemID = S("car"), VirtualCurrency_Keys = A("GC"), VirtualCurrency_Values = A(300), RealCurrency_Keys = Strings("USD"), RealCurrency_Values = A(99) });
		var item = Unwrap<StoreItem>(Assert.Single(action.storeItems.Values));
		Assert.Equal("car", item.ItemId);
		Assert.Equal(new Dictionary<string, uint> { ["GC"] = 300 }, item.VirtualCurrencyPrices);
		Assert.Equal(new Dictionary<string, uint> { ["USD"] = 99 }, item.RealCurrencyPrices);
	}

	[Fact]
	public void BanUsers()
	{
		var ban = new BanRequest();
		var info = new BanInfo();
		var action = new PVUEActionsAdminBanUsers { bans = A(new[] { Wrap<W.BanRequest>(ban) }) };
		Run(action, "Admin/BanUsers", (BanUsersRequest r) =>
		{
			// The wrapped BanRequest is sent unwrapped as the same object.
			Assert.Same(ban, Assert.Single(r.Bans));
			return new BanUsersResult { BanData = new List<BanInfo> { info } };
		});
		// The reply's BanInfo comes back wrapped in banData and unwraps to the same instance.
		Assert.Same(info, Unwrap<BanInfo>(Assert.Single(action.banData.Values)));
	}

	[Fact]
	public void CreatePlayerStatisticDefinition()
	{
		var definition = new PlayerStatisticDefinition();
		var action = new PVUEActionsAdminCreatePlayerStatisticDefinition { statisticName = S("laps"), versionChangeInterval = StatisticResetIntervalOption.Day, aggregationMethod = StatisticAggregationMethod.Sum };
		Run(action, "Admin/CreatePlayerStatisticDefinition", (CreatePlayerStatisticDefinitionRequest r) =>
		{
			Assert.Equal(("laps", StatisticResetIntervalOption.Day, StatisticAggregationMethod.Sum), (r.StatisticName, r.VersionChangeInterval, r.AggregationMethod));
			return new CreatePlayerStatisticDefinitionResult { Statistic = definition };
		});
		// statisticDefinition is a single object value, not an array, and it unwraps to the exact
		// definition from the reply.
		Assert.Same(definition, Unwrap<PlayerStatisticDefinition>(action.statisticDefinition.Value));
	}

	[Fact]
	public void DeleteContent()
	{
		Run(new PVUEActionsAdminDeleteContent { key = S("maps/old.bin") }, "Admin/DeleteContent", (DeleteContentRequest r) =>
		{
			Assert.Equal("maps/old.bin", r.Key);
			return new DeleteContentResult();
		});
	}

	[Fact]
	public void DeleteStore()
	{
		Run(new PVUEActionsAdminDeleteStore { catalogVersion = S("v1"), storeID = S("shop") }, "Admin/DeleteStore", (DeleteStoreRequest r) =>
		{
			Assert.Equal(("v1", "shop"), (r.CatalogVersion, r.StoreId));
			return new DeleteStoreResult();
		});
	}

	[Fact]
	public void DeleteUsers()
	{
		Run(new PVUEActionsAdminDeleteUsers { playfabIDs = Strings("P1", "P2"), titleID = S("T1") }, "Admin/DeleteUsers", (DeleteUsersRequest r) =>
		{
			// The two player IDs reach the request in the order given.
			Assert.Equal(new[] { "P1", "P2" }, r.PlayFabIds);
			Assert.Equal("T1", r.TitleId);
			return new DeleteUsersResult();
		});
	}

	[Fact]
	public void GetAdCampaignAttributionPropertiesFromIndex()
	{
		var at = new DateTime(2026, 1, 2);
		var wanted = Wrap<W.AdCampaignAttribution>(new AdCampaignAttribution { Platform = "Android", CampaignId = "spring", AttributedAt = at });
		// index 1 selects the second wrapper, so nothing from the blank first element may show in
		// the outputs.
		var action = Run(new PVUEActionsAdminGetAdCampaignAttributionPropertiesFromIndex { adCampaignAttributions = A(Wrap<W.AdCampaignAttribution>(new AdCampaignAttribution()), wanted), index = I(1) });
		// attributeAt is the attribution time turned into text with ToString().
		Assert.Equal(("Android", "spring", at.ToString()), (action.platform.Value, action.campaignID.Value, action.attributeAt.Value));
		// storeAdCampaignAttributions keeps the selected wrapper object itself rather than a new
		// wrapper.
		Assert.Same(wanted, action.storeAdCampaignAttributions.Value);
	}

	[Fact]
	public void GetAllActionGroups()
	{
		var group = new GetActionGroupResult();
		var action = Run(new PVUEActionsAdminGetAllActionGroups(), "Admin/GetAllActionGroups", (GetAllActionGroupsRequest r) => new GetAllActionGroupsResult { ActionGroups = new List<GetActionGroupResult> { group } });
		Assert.Same(group, Unwrap<GetActionGroupResult>(Assert.Single(action.actionGroups.Values)));
	}

	[Fact]
	public void GetAllSegments()
	{
		var segment = new GetSegmentResult();
		var action = Run(new PVUEActionsAdminGetAllSegments(), "Admin/GetAllSegments", (GetAllSegmentsRequest r) => new GetAllSegmentsResult { Segments = new List<GetSegmentResult> { segment } });
		Assert.Same(segment, Unwrap<GetSegmentResult>(Assert.Single(action.segments.Values)));
	}

	[Fact]
	public void GetBundlesFromCatalogItemsIndex()
	{
		var item = new CatalogItem { Bundle = new CatalogItemBundleInfo { BundledItems = new List<string> { "wheel" }, BundledResultTables = new List<string> { "drops" }, BundledVirtualCurrencies = new Dictionary<string, uint> { ["GC"] = 10 } } };
		var action = Run(new PVUEActionsAdminGetBundlesFromCatalogItemsIndex { catalogs = Catalog(item), index = I(1) });
		// The bundle's item list, table list and currency map each come out as their own array,
		// with the map split into a keys array and a values array.
		Assert.Equal(new[] { "wheel" }, action.bundleItems.Values);
		Assert.Equal(new[] { "drops" }, action.bundleResultsTable.Values);
		Assert.Equal(new[] { "GC" }, action.BundleVirtualCurrency_Keys.Values);
		Assert.Equal(new object[] { 10 }, action.BundleVirtualCurrency_Values.Values);

		// A bundle that grants no currency has no currency map.
		item.Bundle.BundledVirtualCurrencies = null;
		// Run must finish with an empty values output here, rather than fail on the null map.
		Assert.Empty(Run(new PVUEActionsAdminGetBundlesFromCatalogItemsIndex { catalogs = Catalog(item), index = I(1) }).BundleVirtualCurrency_Values.Values);
	}

	[Fact]
	public void GetConsumableFromCatalogItems()
	{
		var item = new CatalogItem { Consumable = new CatalogItemConsumableInfo { UsageCount = 3, UsagePeriod = 60, UsagePeriodGroup = "daily" } };
		var action = Run(new PVUEActionsAdminGetConsumableFromCatalogItems { catalog = Catalog(item), index = I(1) });
		// The uint UsagePeriod 60 comes out as the float 60f, and the item at index 1, which has
		// Consumable info, is reported as "Consumable".
		Assert.Equal(("Consumable", 3, 60f, "daily"), (action.isConsumableOrDurable.Value, action.usageCount.Value, action.usagePeriod.Value, action.usagePeriodGroup.Value));
		// Index 0 is the blank item from Catalog, which has no Consumable info, and the action
		// reports it as "Durable".
		Assert.Equal("Durable", Run(new PVUEActionsAdminGetConsumableFromCatalogItems { catalog = Catalog(item), index = I(0) }).isConsumableOrDurable.Value);
	}

	[Fact]
	public void GetContainersFromCatalogItemsIndex()
	{
		var item = new CatalogItem { Container = new CatalogItemContainerInfo { KeyItemId = "key", ItemContents = new List<string> { "tyre" }, ResultTableContents = new List<string> { "drops" }, VirtualCurrencyContents = new Dictionary<string, uint> { ["GC"] = 25 } } };
		var action = Run(new PVUEActionsAdminGetContainersFromCatalogItemsIndex { catalog = Catalog(item), index = I(1) });
		// KeyItemId comes out as one string, while the contents lists and the currency map come
		// out as arrays, the map again split into keys and values.
		Assert.Equal("key", action.keyItemId.Value);
		Assert.Equal(new[] { "tyre" }, action.itemContents.Values);
		Assert.Equal(new[] { "drops" }, action.resultTableContents.Values);
		Assert.Equal(new[] { "GC" }, action.VirtualCurrencyContents_Keys.Values);
		Assert.Equal(new object[] { 25 }, action.VirtualCurrencyContents_Values.Values);
	}

	[Fact]
	public void GetContentInfoProperties()
	{
		var modified = new DateTime(2026, 2, 3);
		var action = Run(new PVUEActionsAdminGetContentInfoProperties { content = O(Wrap<W.ContentInfo>(new ContentInfo { Key = "maps/a.bin", Size = 2048, LastModified = modified })) });
		// Size 2048 comes back as an int output and LastModified as its ToString() text.
		Assert.Equal(("maps/a.bin", 2048, modified.ToString()), (action.key.Value, action.size.Value, action.lastModified.Value));
	}

	[Fact]
	public void GetContentInfoPropertiesFromIndex()
	{
		var wanted = Wrap<W.ContentInfo>(new ContentInfo { Key = "maps/b.bin", Size = 10 });
		var action = Run(new PVUEActionsAdminGetContentInfoPropertiesFromIndex { contents = A(Wrap<W.ContentInfo>(new ContentInfo()), wanted), index = I(1) });
		Assert.Equal(("maps/b.bin", 10), (action.key.Value, action.size.Value));
		// storeContentInfo holds the selected wrapper itself, as the other FromIndex actions do.
		Assert.Same(wanted, action.storeContentInfo.Value);
	}

	[Fact]
	public void GetContentList()
	{
		var content = new ContentInfo();
		var action = new PVUEActionsAdminGetContentList { prefix = S("maps/") };
		Run(action, "Admin/GetContentList", (GetContentListRequest r) =>
		{
			Assert.Equal("maps/", r.Prefix);
			return new GetContentListResult { ItemCount = 1, TotalSize = 2048, Contents = new List<ContentInfo> { content } };
		});
		// The item count and total size come from the reply, since no such inputs exist on the
		// action.
		Assert.Equal((1, 2048), (action.itemCount.Value, action.totalSize.Value));
		Assert.Same(content, Unwrap<ContentInfo>(Assert.Single(action.contents.Values)));
	}

	[Fact]
	public void GetContentUploadURL()
	{
		var action = new PVUEActionsAdminGetContentUploadURL { key = S("maps/c.bin"), contentType = S("application/octet-stream") };
		// The endpoint path spells it Url in mixed case, while the action's name uses URL.
		Run(action, "Admin/GetContentUploadUrl", (GetContentUploadUrlRequest r) =>
		{
			Assert.Equal(("maps/c.bin", "application/octet-stream"), (r.Key, r.ContentType));
			return new GetContentUploadUrlResult { URL = "http://localhost/upload" };
		});
		Assert.Equal("http://localhost/upload", action.url.Value);
	}

	[Fact]
	public void GetDataReport()
	{
		var action = new PVUEActionsAdminGetDataReport { reportName = S("daily"), year = I(2026), month = I(12), day = I(14) };
		Run(action, "Admin/GetDataReport", (GetDataReportRequest r) =>
		{
			// Year, month and day reach the request as three separate numbers rather than as one
			// date value.
			Assert.Equal(("daily", 2026, 12, 14), (r.ReportName, r.Year, r.Month, r.Day));
			return new GetDataReportResult { DownloadUrl = "http://localhost/report.csv" };
		});
		Assert.Equal("http://localhost/report.csv", action.downloadURL.Value);
	}

	[Fact]
	public void GetDisplayedFromCatalogItemsIndex()
	{
		var action = Run(new PVUEActionsAdminGetDisplayedFromCatalogItemsIndex { catalog = Catalog(new CatalogItem { DisplayName = "Car", Description = "Fast" }), index = I(1) });
		// Index 1 selects the item that has a display name and description set. The blank item at
		// index 0 has neither.
		Assert.Equal(("Car", "Fast"), (action.displayName.Value, action.description.Value));
	}
}
