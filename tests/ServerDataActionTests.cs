/*
 * Tests server-side data actions by giving each action its inputs and running it on an expected
 * route. A handler asserts on the outgoing request and returns a canned result. The test then
 * checks the action's output fields. Write actions stop at the handler's asserts, while read
 * actions also check how results are split or unwrapped into outputs. Objects are compared with
 * Assert.Same, so each test expects the action to pass instances through rather than copy them.
 */
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker.Actions;
using PlayFab.ServerModels;
using Xunit;
using static Helpers;
using W = WeltaLin.ServerModels;

public class ServerDataActionTests
{
	[Fact]
	public void UpdateSharedGroupData()
	{
		var action = new PVUEActionsServerUpdateSharedGroupData { shareGroupID = S("group"), Data_Keys = Strings("a", "b"), Data_Values = Strings("1", "2"), KeysToRemove = Strings("old"), permission = UserDataPermission.Public };
		// Data_Keys and Data_Values are parallel lists paired by position into the Data
		// dictionary: key a at index 0 meets value 1 at index 0, giving a=1 and b=2.
		Run(action, "Server/UpdateSharedGroupData", (UpdateSharedGroupDataRequest r) =>
		{
			Assert.Equal("group", r.SharedGroupId);
			Assert.Equal(new Dictionary<string, string> { ["a"] = "1", ["b"] = "2" }, r.Data);
			Assert.Equal(new[] { "old" }, r.KeysToRemove);
			Assert.Equal(UserDataPermission.Public, r.Permission);
			return new UpdateSharedGroupDataResult();
		});
	}

	[Fact]
	public void ServerErrorPath()
	{
		// No handler is given here; the test name marks this as the path where the GetTime call
		// fails.
		RunRefused(new PVUEActionsServerGetTime(), "Server/GetTime");
	}

	[Fact]
	public void AwardSteamAchievement()
	{
		var item = new AwardSteamAchievementItem();
		var granted = new AwardSteamAchievementItem();
		// The item goes in wrapped in the type from the namespace aliased W, and the request must
		// hold that same instance, so the wrapper is expected to hand back the inner object.
		var action = new PVUEActionsServerAwardSteamAchievement { achievements = A(new[] { Wrap<W.AwardSteamAchievementItem>(item) }) };
		Run(action, "Server/AwardSteamAchievement", (AwardSteamAchievementRequest r) =>
		{
			Assert.Same(item, Assert.Single(r.Achievements));
			return new AwardSteamAchievementResult { AchievementResults = new List<AwardSteamAchievementItem> { granted } };
		});
		// Results go the other way: each returned item is wrapped into the output array and
		// unwrapped here to check identity.
		Assert.Same(granted, Unwrap<AwardSteamAchievementItem>(Assert.Single(action.achievementResults.Values)));
	}

	[Fact]
	public void GetCatalogItems()
	{
		var item = new CatalogItem();
		var action = new PVUEActionsServerGetCatalogItems { catalogVersion = S("v2") };
		Run(action, "Server/GetCatalogItems", (GetCatalogItemsRequest r) =>
		{
			Assert.Equal("v2", r.CatalogVersion);
			return new GetCatalogItemsResult { Catalog = new List<CatalogItem> { item } };
		});
		Assert.Same(item, Unwrap<CatalogItem>(Assert.Single(action.catalog.Values)));
	}

	[Fact]
	public void GetPublisherData()
	{
		var action = new PVUEActionsServerGetPublisherData { Keys = Strings("motd") };
		Run(action, "Server/GetPublisherData", (GetPublisherDataRequest r) =>
		{
			Assert.Equal(new[] { "motd" }, r.Keys);
			return new GetPublisherDataResult { Data = new Dictionary<string, string> { ["motd"] = "hello" } };
		});
		// The returned dictionary is split into two parallel arrays, keys in one and values in the
		// other at matching indexes.
		Assert.Equal(new[] { "motd" }, action.Data_Keys.Values);
		Assert.Equal(new[] { "hello" }, action.Data_Values.Values);
	}

	[Fact]
	public void GetTime()
	{
		var time = new DateTime(2026, 12, 14, 8, 30, 0);
		var action = Run(new PVUEActionsServerGetTime(), "Server/GetTime", (GetTimeRequest r) => new GetTimeResult { Time = time });
		// The time output is text made with DateTime.ToString, which follows the current culture,
		// so the expected text is built the same way instead of written out.
		Assert.Equal(time.ToString(), action.time.Value);
	}

	[Fact]
	public void GetTitleData()
	{
		var action = new PVUEActionsServerGetTitleData { Keys = Strings() };
		Run(action, "Server/GetTitleData", (GetTitleDataRequest r) =>
		{
			// An empty key list reaches the request as null rather than as an empty array.
			Assert.Null(r.Keys);
			return new GetTitleDataResult { Data = new Dictionary<string, string> { ["a"] = "1", ["b"] = "2" } };
		});
		Assert.Equal(new[] { "a", "b" }, action.Data_Keys.Values);
		Assert.Equal(new[] { "1", "2" }, action.Data_Values.Values);
	}

	[Fact]
	public void GetTitleInternalData()
	{
		var action = new PVUEActionsServerGetTitleInternalData { Keys = Strings("secret") };
		// Internal title data uses the same request and result types as GetTitleData; only the
		// route differs.
		Run(action, "Server/GetTitleInternalData", (GetTitleDataRequest r) =>
		{
			Assert.Equal(new[] { "secret" }, r.Keys);
			return new GetTitleDataResult { Data = new Dictionary<string, string> { ["secret"] = "42" } };
		});
		Assert.Equal(new[] { "secret" }, action.Data_Keys.Values);
		Assert.Equal(new[] { "42" }, action.Data_Values.Values);
	}

	[Fact]
	public void GetTitleNews()
	{
		var news = new TitleNewsItem();
		var action = new PVUEActionsServerGetTitleNews { count = I(5) };
		Run(action, "Server/GetTitleNews", (GetTitleNewsRequest r) =>
		{
			Assert.Equal(5, r.Count);
			return new GetTitleNewsResult { News = new List<TitleNewsItem> { news } };
		});
		Assert.Same(news, Unwrap<TitleNewsItem>(Assert.Single(action.titleNews.Values)));
	}

	[Fact]
	public void SetPublisherData()
	{
		Run(new PVUEActionsServerSetPublisherData { key = S("k"), value = S("v") }, "Server/SetPublisherData", (SetPublisherDataRequest r) =>
		{
			Assert.Equal(("k", "v"), (r.Key, r.Value));
			return new SetPublisherDataResult();
		});
	}

	[Fact]
	public void SetTitleData()
	{
		Run(new PVUEActionsServerSetTitleData { key = S("k"), value = S("v") }, "Server/SetTitleData", (SetTitleDataRequest r) =>
		{
			Assert.Equal(("k", "v"), (r.Key, r.Value));
			return new SetTitleDataResult();
		});
	}

	[Fact]
	public void SetTitleInternalData()
	{
		// This uses the same request type as SetTitleData again; the route alone tells the two
		// actions apart.
		Run(new PVUEActionsServerSetTitleInternalData { key = S("k"), value = S("v") }, "Server/SetTitleInternalData", (SetTitleDataRequest r) =>
		{
			Assert.Equal(("k", "v"), (r.Key, r.Value));
			return new SetTitleDataResult();
		});
	}
}
