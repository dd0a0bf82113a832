/*
 * Checks the PlayMaker admin actions that read player statistics, tags, segments, server builds,
 * bans and several kinds of user data, and the actions that read fields out of catalog items and
 * listing objects. Remote actions run with an endpoint path and a handler that asserts the request
 * and returns a reply; local ones run with the action alone. The six user-data actions share one
 * request check and one result check, so one reply shape serves them all, and only the endpoint
 * path and output names differ between them. Catalogs come from AdminCatalogActionTests.Catalog,
 * so index 1 is the item under test.
 */
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker.Actions;
using PlayFab.AdminModels;
using Xunit;
using static Helpers;
using W = WeltaLin.AdminModels;

public class AdminDataActionTests
{
	/// <summary>
	/// Builds the reply every user-data test gets: one record under the key "garage" and data
	/// version 6. The 6 differs from the requested 5, so the version output can be traced to the
	/// reply.
	/// </summary>
	static GetUserDataResult UserData(UserDataRecord record) => new GetUserDataResult { PlayFabId = "P1", DataVersion = 6, Data = new Dictionary<string, UserDataRecord> { ["garage"] = record } };

	/// <summary>
	/// version takes the action's version output, whichever of dataVersion or DataVersion it is
	/// named. It must equal the reply's 6, not the request's 5.
	/// </summary>
	static void AssertUserData(UserDataRecord record, HutongGames.PlayMaker.FsmArray keys, HutongGames.PlayMaker.FsmArray values, int version)
	{
		Assert.Equal(new[] { "garage" }, keys.Values);
		Assert.Same(record, Unwrap<UserDataRecord>(Assert.Single(values.Values)));
		Assert.Equal(6, version);
	}

	/// <summary>
	/// Returns a handler that requires the given keys, player P1 and IfChangedFromDataVersion 5u
	/// (from the action's int 5), then replies with UserData(record). Pass null as keys where the
	/// request must carry no key list.
	/// </summary>
	static Func<GetUserDataRequest, object> CheckUserDataRequest(UserDataRecord record, string[] keys) => r =>
	{
		Assert.Equal(keys, r.Keys);
		Assert.Equal(("P1", 5u), (r.PlayFabId, r.IfChangedFromDataVersion));
		return UserData(record);
	};

	[Fact]
	public void GetPlayerStatisticVersions()
	{
		var version = new PlayerStatisticVersion();
		var action = new PVUEActionsAdminGetPlayerStatisticVersions { statisticName = S("laps") };
		Run(action, "Admin/GetPlayerStatisticVersions", (GetPlayerStatisticVersionsRequest r) =>
		{
			Assert.Equal("laps", r.StatisticName);
			return new GetPlayerStatisticVersionsResult { StatisticVersions = new List<PlayerStatisticVersion> { version } };
		});
		// The reply's version comes back wrapped in playerStatistics and unwraps to the same
		// instance.
		Assert.Same(version, Unwrap<PlayerStatisticVersion>(Assert.Single(action.playerStatistics.Values)));
	}

	[Fact]
	public void GetPlayerTags()
	{
		var action = new PVUEActionsAdminGetPlayerTags { playfabID = S("P1"), nameSpace = S("title.T1") };
		Run(action, "Admin/GetPlayerTags", (GetPlayerTagsRequest r) =>
		{
			Assert.Equal(("P1", "title.T1"), (r.PlayFabId, r.Namespace));
			return new GetPlayerTagsResult { PlayFabId = "P1", Tags = new List<string> { "vip" } };
		});
		Assert.Equal("P1", action.thePlayfabID.Value);
		Assert.Equal(new[] { "vip" }, action.tags.Values);
	}

	[Fact]
	public void GetPlayersInSegment()
	{
		var profile = new PlayerProfile();
		var action = new PVUEActionsAdminGetPlayersInSegment { segmentID = S("S1"), secondsToLive = I(60), maxBatchSize = I(100), continuationToken = S("c0") };
		Run(action, "Admin/GetPlayersInSegment", (GetPlayersInSegmentRequest r) =>
		{
			// The ints 60 and 100 reach the request as the uints 60u and 100u.
			Assert.Equal(("S1", 60u, 100u, "c0"), (r.SegmentId, r.SecondsToLive, r.MaxBatchSize, r.ContinuationToken));
			return new GetPlayersInSegmentResult { ProfilesInSegment = 1, ContinuationToken = "c1", PlayerProfiles = new List<PlayerProfile> { profile } };
		});
		// The continuation token output is the reply's "c1", not the "c0" that was sent.
		Assert.Equal((1, "c1"), (action.profilesInSegment.Value, action.continuationTokenResult.Value));
		Assert.Same(profile, Unwrap<PlayerProfile>(Assert.Single(action.playerProfiles.Values)));
	}

	[Fact]
	public void GetPricesFromCatalogItemsIndex()
	{
		var item = new CatalogItem { VirtualCurrencyPrices = new Dictionary<string, uint> { ["GC"] = 500 }, RealCurrencyPrices = new Dictionary<string, uint> { ["USD"] = 199 } };
		// Index 1 holds the priced item. Virtual and real currencies each come back as a codes
		// array and an amounts array.
		var action = Run(new PVUEActionsAdminGetPricesFromCatalogItemsIndex { catalog = AdminCatalogActionTests.Catalog(item), index = I(1) });
		Assert.Equal(new object[] { "GC" }, action.VirtualCurrency_Currencies.Values);
		Assert.Equal(new object[] { 500 }, action.VirtualCurrency_Amounts.Values);
		Assert.Equal(new object[] { "USD" }, action.RealCurrency_Currencies.Values);
		Assert.Equal(new object[] { 199 }, action.RealCurrency_Amounts.Values);
	}

	[Fact]
	public void GetPropertiesFromCatalogItemsIndex()
	{
		var item = new CatalogItem { ItemId = "car", ItemClass = "vehicle", CatalogVersion = "v1", ItemImageUrl = "http://localhost/car.png", Tags = new List<string> { "new" }, IsStackable = true, IsTradable = false, CanBecomeCharacter = true };
		var action = Run(new PVUEActionsAdminGetPropertiesFromCatalogItemsIndex { catalog = AdminCatalogActionTests.Catalog(item), index = I(1) });
		Assert.Equal(("car", "vehicle", "v1", "http://localhost/car.png"), (action.itemID.Value, action.itemClass.Value, action.catalogVersion.Value, action.itemUrl.Value));
		Assert.Equal(new[] { "new" }, action.tags.Values);
		// The three flags are read back independently: stackable and can-become-character are
		// true, tradable is false.
		Assert.Equal((true, false, true), (action.isStackable.Value, action.isTradable.Value, action.canBecomeCharacter.Value));
	}

	[Fact]
	public void GetPushNotificationRegistrationProperties()
	{
		var action = Run(new PVUEActionsAdminGetPushNotificationRegistrationProperties { pushNotificationRegistration = O(Wrap<W.PushNotificationRegistration>(new PushNotificationRegistration { Platform = "GCM", NotificationEndpointARN = "arn:1" })) });
		Assert.Equal(("GCM", "arn:1"), (action.platform.Value, action.notificationEndPointARN.Value));
	}

	[Fact]
	public void GetPushNotificationRegistrationPropertiesFromIndex()
	{
		var wanted = Wrap<W.PushNotificationRegistration>(new PushNotificationRegistration { Platform = "APNS", NotificationEndpointARN = "arn:2" });
		var action = Run(new PVUEActionsAdminGetPushNotificationRegistrationPropertiesFromIndex { pushNotificationRegistrations = A(Wrap<W.PushNotificationRegistration>(new PushNotificationRegistration()), wanted), index = I(1) });
		Assert.Equal(("APNS", "arn:2"), (action.platform.Value, action.notificationEndPointARN.Value));
		// storePushNotificationRegistration keeps the selected wrapper object itself.
		Assert.Same(wanted, action.storePushNotificationRegistration.Value);
	}

	[Fact]
	public void GetRandomResultTableListingProperties()
	{
		var node = new ResultTableNode();
		var action = Run(new PVUEActionsAdminGetRandomResultTableListingProperties { randomTables = O(Wrap<W.RandomResultTableListing>(new RandomResultTableListing { CatalogVersion = "v1", TableId = "drops", Nodes = new List<ResultTableNode> { node } })) });
		Assert.Equal(("v1", "drops"), (action.catalogVersion.Value, action.tableID.Value));
		Assert.Same(node, Unwrap<ResultTableNode>(Assert.Single(action.nodes.Values)));
	}

	[Fact]
	public void GetRandomResultTableListingPropertiesFromIndex()
	{
		var wanted = Wrap<W.RandomResultTableListing>(new RandomResultTableListing { CatalogVersion = "v2", TableId = "rare", Nodes = new List<ResultTableNode>() });
		var action = Run(new PVUEActionsAdminGetRandomResultTableListingPropertiesFromIndex { randomTables = A(Wrap<W.RandomResultTableListing>(new RandomResultTableListing()), wanted), index = I(1) });
		Assert.Equal(("v2", "rare"), (action.catalogVersion.Value, action.tableID.Value));
		// An empty Nodes list gives an empty nodes output, not a failure.
		Assert.Empty(action.nodes.Values);
		Assert.Same(wanted, action.storeRandomTable.Value);
	}

	[Fact]
	public void GetServerBuildInfo()
	{
		var stamp = new DateTime(2026, 6, 1);
		var action = new PVUEActionsAdminGetServerBuildInfo { buildID = S("b1") };
		Run(action, "Admin/GetServerBuildInfo", (GetServerBuildInfoRequest r) =>
		{
			Assert.Equal("b1", r.BuildId);
			return new GetServerBuildInfoResult { BuildId = "b1", ActiveRegions = new List<Region> { Region.EUWest }, MaxGamesPerHost = 4, MinFreeGameSlots = 1, Comment = "c", Timestamp = stamp, TitleId = "T1", Status = "Failed", ErrorMessage = "bad zip" };
		});
		Assert.Equal(("b1", 4, 1, "c", stamp.ToString(), "T1"), (action.theBuildID.Value, action.theMaxGamesPerHost.Value, action.theMinFreeGameSlots.Value, action.theComment.Value, action.timeStamp.Value, action.titleID.Value));
		Assert.Equal(Region.EUWest, Unwrap<Region>(Assert.Single(action.theActiveRegions.Values)));
		// A failed build's Status and ErrorMessage both reach their outputs.
		Assert.Equal(("Failed", "bad zip"), (action.gameBuildStatus.Value, action.errorMessage.Value));
	}

	[Fact]
	public void GetServerBuildUploadURL()
	{
		var action = new PVUEActionsAdminGetServerBuildUploadURL { buildID = S("b1") };
		// As with content uploads, the path spells it Url while the action's name uses URL.
		Run(action, "Admin/GetServerBuildUploadUrl", (GetServerBuildUploadURLRequest r) =>
		{
			Assert.Equal("b1", r.BuildId);
			return new GetServerBuildUploadURLResult { URL = "http://localhost/build" };
		});
		Assert.Equal("http://localhost/build", action.url.Value);
	}

	[Fact]
	public void GetUserAccountInfoLooksUpByTheFirstGivenField()
	{
		var info = new UserAccountInfo();
		// playfabID is set to an empty string, yet the request carries a null PlayFabId and a
		// username, so an empty string counts as not given. With both a username and an email
		// given, only Username is sent.
		var action = new PVUEActionsAdminGetUserAccountInfo { playfabID = S(""), userName = S("ada"), email = S("ada@example.org") };
		Run(action, "Admin/GetUserAccountInfo", (LookupUserAccountInfoRequest r) =>
		{
			Assert.Equal(("ada", null, null), (r.Username, r.PlayFabId, r.Email));
			return new LookupUserAccountInfoResult { UserInfo = info };
		});
		Assert.Same(info, Unwrap<UserAccountInfo>(action.userInfo.Value));

		// With only titleDisplayName set, the request carries TitleDisplayName and leaves Username
		// null.
		Run(new PVUEActionsAdminGetUserAccountInfo { titleDisplayName = S("Ada") }, "Admin/GetUserAccountInfo", (LookupUserAccountInfoRequest r) =>
		{
			Assert.Equal(("Ada", null), (r.TitleDisplayName, r.Username));
			return new LookupUserAccountInfoResult { UserInfo = info };
		});
	}

	[Fact]
	public void GetUserBans()
	{
		var ban = new BanInfo();
		var action = new PVUEActionsAdminGetUserBans { playfabID = S("P1") };
		Run(action, "Admin/GetUserBans", (GetUserBansRequest r) =>
		{
			Assert.Equal("P1", r.PlayFabId);
			return new GetUserBansResult { BanData = new List<BanInfo> { ban } };
		});
		Assert.Same(ban, Unwrap<BanInfo>(Assert.Single(action.banData.Values)));
	}

	[Fact]
	public void GetUserData()
	{
		var record = new UserDataRecord();
		var action = Run(new PVUEActionsAdminGetUserData { playfabID = S("P1"), keys = Strings("garage"), ifChangedFromDataVersion = I(5) }, "Admin/GetUserData", CheckUserDataRequest(record, new[] { "garage" }));
		AssertUserData(record, action.Data_Keys, action.Data_Values, action.dataVersion.Value);
		Assert.Equal("P1", action.thePlayfabID.Value);
	}

	[Fact]
	public void GetUserInternalData()
	{
		var record = new UserDataRecord();
		var action = Run(new PVUEActionsAdminGetUserInternalData { playfabID = S("P1"), keys = Strings("garage"), ifChangedFromDataVersion = I(5) }, "Admin/GetUserInternalData", CheckUserDataRequest(record, new[] { "garage" }));
		AssertUserData(record, action.Data_Keys, action.Data_Values, action.dataVersion.Value);
		Assert.Equal("P1", action.thePlayfabID.Value);
	}

	[Fact]
	public void GetUserInternalPublisherData()
	{
		var record = new UserDataRecord();
		// An empty key list goes out as null Keys, which CheckUserDataRequest checks when given
		// null. The path's word order, GetUserPublisherInternalData, differs from the action's
		// name.
		var action = Run(new PVUEActionsAdminGetUserInternalPublisherData { playfabID = S("P1"), keys = Strings(), ifChangedFromDataVersion = I(5) }, "Admin/GetUserPublisherInternalData", CheckUserDataRequest(record, null));
		// This action and the two publisher actions below name their version output DataVersion.
		// The other user-data actions use dataVersion.
		AssertUserData(record, action.Data_Keys, action.Data_Values, action.DataVersion.Value);
	}

	[Fact]
	public void GetUserPublisherData()
	{
		var record = new UserDataRecord();
		var action = Run(new PVUEActionsAdminGetUserPublisherData { playfabID = S("P1"), keys = Strings("garage"), ifChangedFromDataVersion = I(5) }, "Admin/GetUserPublisherData", CheckUserDataRequest(record, new[] { "garage" }));
		AssertUserData(record, action.Data_Keys, action.Data_Values, action.DataVersion.Value);
	}

	[Fact]
	public void GetUserPublisherReadOnlyData()
	{
		var record = new UserDataRecord();
		var action = Run(new PVUEActionsAdminGetUserPublisherReadOnlyData { playfabID = S("P1"), keys = Strings("garage"), ifChangedFromDataVersion = I(5) }, "Admin/GetUserPublisherReadOnlyData", CheckUserDataRequest(record, new[] { "garage" }));
		AssertUserData(record, action.Data_Keys, action.Data_Values, action.DataVersion.Value);
		Assert.Equal("P1", action.thePlayfabID.Value);
	}

	[Fact]
	public void GetUserReadOnlyData()
	{
		var record = new UserDataRecord();
		var action = Run(new PVUEActionsAdminGetUserReadOnlyData { playfabID = S("P1"), keys = Strings("garage"), ifChangedFromDataVersion = I(5) }, "Admin/GetUserReadOnlyData", CheckUserDataRequest(record, new[] { "garage" }));
		AssertUserData(record, action.Data_Keys, action.Data_Values, action.dataVersion.Value);
		Assert.Equal("P1", action.thePlayfabID.Value);
	}

	[Fact]
	public void IncrementPlayerStatisticVersion()
	{
		var version = new PlayerStatisticVersion();
		var action = new PVUEActionsAdminIncrementPlayerStatisticVersion { statisticName = S("laps") };
		Run(action, "Admin/IncrementPlayerStatisticVersion", (IncrementPlayerStatisticVersionRequest r) =>
		{
			Assert.Equal("laps", r.StatisticName);
			return new IncrementPlayerStatisticVersionResult { StatisticVersion = version };
		});
		// The incremented version is a single object output that unwraps to the reply's instance.
		Assert.Same(version, Unwrap<PlayerStatisticVersion>(action.playerStatistic.Value));
	}

	[Fact]
	public void ListServerBuilds()
	{
		var build = new GetServerBuildInfoResult();
		// The request and result types are ListBuildsRequest and ListBuildsResult, though the path
		// is Admin/ListServerBuilds.
		var action = Run(new PVUEActionsAdminListServerBuilds(), "Admin/ListServerBuilds", (ListBuildsRequest r) => new ListBuildsResult { Builds = new List<GetServerBuildInfoResult> { build } });
		Assert.Same(build, Unwrap<GetServerBuildInfoResult>(Assert.Single(action.builds.Values)));
	}

	[Fact]
	public void ListVirtualCurrencyTypesFinishesOnlyOnTheReply()
	{
		var currency = new VirtualCurrencyData();
		var action = Run(new PVUEActionsAdminListVirtualCurrencyTypes(), "Admin/ListVirtualCurrencyTypes", (ListVirtualCurrencyTypesRequest r) => new ListVirtualCurrencyTypesResult { VirtualCurrencies = new List<VirtualCurrencyData> { currency } });
		// The currency data is compared with Assert.Same directly, with no Unwrap, unlike the
		// other model-object arrays in these tests.
		Assert.Same(currency, Assert.Single(action.virtualCurrencyDatas.Values));
		// A fresh action, not the one that already got a reply, goes through RunRefused on the
		// same path.
		RunRefused(new PVUEActionsAdminListVirtualCurrencyTypes(), "Admin/ListVirtualCurrencyTypes");
	}
}
