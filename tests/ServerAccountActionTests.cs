/*
 * Checks the PlayMaker actions for PlayFab Server calls in the same way: inputs set through
 * Helpers, each request checked inside the answer delegate, each result checked in the action's
 * outputs. Records going in are wrapped with Wrap into the WeltaLin types aliased as W. Records
 * coming out are opened with Unwrap so their identity can be asserted. Actions that only read
 * fields of a wrapped record use the Run overload that fails on any PlayFab call. The three
 * character data tests share one answer, CharacterData, and one check, AssertCharacterData.
 */
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker.Actions;
using PlayFab.ServerModels;
using Xunit;
using static Helpers;
using W = WeltaLin.ServerModels;

public class ServerAccountActionTests
{
	/// <summary>
	/// Builds an answer that expects character C1 of player P1, data version 2 and only the key
	/// paint. It replies with version 3 and one record under paint.
	/// </summary>
	static Func<GetCharacterDataRequest, object> CharacterData(UserDataRecord record) => r =>
	{
		Assert.Equal(("C1", "P1", 2u), (r.CharacterId, r.PlayFabId, r.IfChangedFromDataVersion));
		Assert.Equal(new[] { "paint" }, r.Keys);
		return new GetCharacterDataResult { CharacterId = "C1", DataVersion = 3, Data = new Dictionary<string, UserDataRecord> { ["paint"] = record } };
	};

	/// <summary>
	/// Expects the action to echo C1, list paint as its only key, hold the exact record wrapped,
	/// and report version 3 from the reply.
	/// </summary>
	static void AssertCharacterData(UserDataRecord record, string characterId, HutongGames.PlayMaker.FsmArray keys, HutongGames.PlayMaker.FsmArray values, int version)
	{
		Assert.Equal("C1", characterId);
		Assert.Equal(new[] { "paint" }, keys.Values);
		Assert.Same(record, Unwrap<UserDataRecord>(Assert.Single(values.Values)));
		Assert.Equal(3, version);
	}

	[Fact]
	public void AddCharacterVirtualCurrency()
	{
		var action = new PVUEActionsServerAddCharacterVirtualCurrency { playfabID = S("P1"), characterID = S("C1"), virtualCurrency = S("GC"), amount = I(25) };
		Run(action, "Server/AddCharacterVirtualCurrency", (AddCharacterVirtualCurrencyRequest r) =>
		{
			Assert.Equal(("P1", "C1", "GC", 25), (r.PlayFabId, r.CharacterId, r.VirtualCurrency, r.Amount));
			// The balance of 125 does not follow from the amount of 25, so the action must copy
			// the reply rather than compute it.
			return new AddCharacterVirtualCurrencyResult { VirtualCurrency = "GC", Balance = 125 };
		});
		Assert.Equal(("GC", 125), (action.virtualCurrencyModified.Value, action.balance.Value));
	}

	[Fact]
	public void AddPlayerTag()
	{
		Run(new PVUEActionsServerAddPlayerTag { playfabID = S("P1"), tagName = S("vip") }, "Server/AddPlayerTag", (AddPlayerTagRequest r) =>
		{
			Assert.Equal(("P1", "vip"), (r.PlayFabId, r.TagName));
			return new AddPlayerTagResult();
		});
	}

	[Fact]
	public void AddUserVirtualCurrency()
	{
		var action = new PVUEActionsServerAddUserVirtualCurrency { playfabID = S("P1"), virtualCurrency = S("GC"), amount = I(25) };
		Run(action, "Server/AddUserVirtualCurrency", (AddUserVirtualCurrencyRequest r) =>
		{
			Assert.Equal(("P1", "GC", 25), (r.PlayFabId, r.VirtualCurrency, r.Amount));
			return new AddUserVirtualCurrencyResult { PlayFabId = "P1", VirtualCurrency = "GC", BalanceChange = 25, Balance = 225 };
		});
		// All four reply fields are copied one to one into the action's outputs.
		Assert.Equal(("P1", "GC", 25, 225), (action.thePlayfabID.Value, action.virtualCurrencyModified.Value, action.balanceChange.Value, action.balance.Value));
	}

	[Fact]
	public void AuthenticateSessionTicket()
	{
		Run(new PVUEActionsServerAuthenticateSessionTicket { sessionTicket = S("ticket") }, "Server/AuthenticateSessionTicket", (AuthenticateSessionTicketRequest r) =>
		{
			Assert.Equal("ticket", r.SessionTicket);
			return new AuthenticateSessionTicketResult();
		});
	}

	[Fact]
	public void BanUsers()
	{
		var ban = new BanRequest();
		var info = new BanInfo();
		// A receives the wrapper array itself as its params array, so Values holds the single
		// wrapper. The request must carry the unwrapped BanRequest instance.
		var action = new PVUEActionsServerBanUsers { bans = A(new[] { Wrap<W.BanRequest>(ban) }) };
		Run(action, "Server/BanUsers", (BanUsersRequest r) =>
		{
			Assert.Same(ban, Assert.Single(r.Bans));
			return new BanUsersResult { BanData = new List<BanInfo> { info } };
		});
		Assert.Same(info, Unwrap<BanInfo>(Assert.Single(action.banData.Values)));
	}

	[Fact]
	public void ConsumeItem()
	{
		var action = new PVUEActionsServerConsumeItem { playfabID = S("P1"), itemInstanceID = S("I1"), consumeCount = I(1), characterID = S("C1") };
		Run(action, "Server/ConsumeItem", (ConsumeItemRequest r) =>
		{
			Assert.Equal(("P1", "I1", 1, "C1"), (r.PlayFabId, r.ItemInstanceId, r.ConsumeCount, r.CharacterId));
			// The remaining uses of 4 come only from the reply.
			return new ConsumeItemResult { ItemInstanceId = "I1", RemainingUses = 4 };
		});
		Assert.Equal(("I1", 4), (action.itemID.Value, action.remainingUses.Value));
	}

	[Fact]
	public void DeleteCharacterFromUser()
	{
		// saveCharacterInventory is a plain bool field, not an Fsm variable, yet it must still
		// reach the request.
		Run(new PVUEActionsServerDeleteCharacterFromUser { playfabID = S("P1"), characterID = S("C1"), saveCharacterInventory = true }, "Server/DeleteCharacterFromUser", (DeleteCharacterFromUserRequest r) =>
		{
			Assert.Equal(("P1", "C1", true), (r.PlayFabId, r.CharacterId, r.SaveCharacterInventory));
			return new DeleteCharacterFromUserResult();
		});
	}

	[Fact]
	public void DeleteUsers()
	{
		// Strings fills an FsmArray, whose values become the request's id list in the same order.
		Run(new PVUEActionsServerDeleteUsers { playfabIDs = Strings("P1", "P2"), titleID = S("T1") }, "Server/DeleteUsers", (DeleteUsersRequest r) =>
		{
			Assert.Equal(new[] { "P1", "P2" }, r.PlayFabIds);
			Assert.Equal("T1", r.TitleId);
			return new DeleteUsersResult();
		});
	}

	[Fact]
	public void DeregisterGame()
	{
		Run(new PVUEActionsServerDeregisterGame { lobbyID = S("L1") }, "Server/DeregisterGame", (DeregisterGameRequest r) =>
		{
			Assert.Equal("L1", r.LobbyId);
			return new DeregisterGameResult();
		});
	}

	[Fact]
	public void EvaluateRandomResultTable()
	{
		var action = new PVUEActionsServerEvaluateRandomResultTable { tableID = S("drops"), catalogVersion = S("v1") };
		Run(action, "Server/EvaluateRandomResultTable", (EvaluateRandomResultTableRequest r) =>
		{
			Assert.Equal(("drops", "v1"), (r.TableId, r.CatalogVersion));
			return new EvaluateRandomResultTableResult { ResultItemId = "rare" };
		});
		Assert.Equal("rare", action.resultItemID.Value);
	}

	[Fact]
	public void GetAdCampaignAttributionProperties()
	{
		var at = new DateTime(2026, 1, 2);
		var action = Run(new PVUEActionsServerGetAdCampaignAttributionProperties { adCampaignAttribution = O(Wrap<W.AdCampaignAttribution>(new AdCampaignAttribution { Platform = "iOS", CampaignId = "autumn", AttributedAt = at })) });
		// Run calls NewRun, which sets the invariant culture before this ToString runs, so both
		// sides format the date the same way.
		Assert.Equal(("iOS", "autumn", at.ToString()), (action.platform.Value, action.campaignID.Value, action.attributeAt.Value));
	}

	[Fact]
	public void GetAdCampaignAttributionPropertiesFromIndex()
	{
		var wanted = Wrap<W.AdCampaignAttribution>(new AdCampaignAttribution { Platform = "Android", CampaignId = "spring" });
		// Index 1 selects the second wrapper. The action reads its fields and also stores that
		// wrapper object itself.
		var action = Run(new PVUEActionsServerGetAdCampaignAttributionPropertiesFromIndex { adCampaignAttributions = A(Wrap<W.AdCampaignAttribution>(new AdCampaignAttribution()), wanted), index = I(1) });
		Assert.Equal(("Android", "spring"), (action.platform.Value, action.campaignID.Value));
		Assert.Same(wanted, action.storeAdCampaignAttributions.Value);
	}

	[Fact]
	public void GetAllActionGroups()
	{
		var group = new GetActionGroupResult();
		var action = Run(new PVUEActionsServerGetAllActionGroups(), "Server/GetAllActionGroups", (GetAllActionGroupsRequest r) => new GetAllActionGroupsResult { ActionGroups = new List<GetActionGroupResult> { group } });
		Assert.Same(group, Unwrap<GetActionGroupResult>(Assert.Single(action.actionGroups.Values)));
	}

	[Fact]
	public void GetAllSegments()
	{
		var segment = new GetSegmentResult();
		var action = Run(new PVUEActionsServerGetAllSegments(), "Server/GetAllSegments", (GetAllSegmentsRequest r) => new GetAllSegmentsResult { Segments = new List<GetSegmentResult> { segment } });
		Assert.Same(segment, Unwrap<GetSegmentResult>(Assert.Single(action.segments.Values)));
	}

	[Fact]
	public void GetAllUserCharacters()
	{
		var character = new CharacterResult();
		var action = new PVUEActionsServerGetAllUserCharacters { playfabID = S("P1") };
		// The expected API name here is Server/GetAllUsersCharacters, paired with
		// ListUsersCharactersRequest.
		Run(action, "Server/GetAllUsersCharacters", (ListUsersCharactersRequest r) =>
		{
			Assert.Equal("P1", r.PlayFabId);
			return new ListUsersCharactersResult { Characters = new List<CharacterResult> { character } };
		});
		Assert.Same(character, Unwrap<CharacterResult>(Assert.Single(action.characters.Values)));
	}

	[Fact]
	public void GetAwardSteamAchievementItemProperties()
	{
		// Reads the three fields straight from the wrapped record, with no PlayFab call.
		var action = Run(new PVUEActionsServerGetAwardSteamAchievementItemProperties { achievement = O(Wrap<W.AwardSteamAchievementItem>(new AwardSteamAchievementItem { PlayFabId = "P1", AchievementName = "first_win", Result = true })) });
		Assert.Equal(("P1", "first_win", true), (action.playfabID.Value, action.achievementName.Value, action.result.Value));
	}

	[Fact]
	public void GetAwardSteamAchievementItemPropertiesFromIndex()
	{
		var wanted = Wrap<W.AwardSteamAchievementItem>(new AwardSteamAchievementItem { PlayFabId = "P2", AchievementName = "drift", Result = true });
		var action = Run(new PVUEActionsServerGetAwardSteamAchievementItemPropertiesFromIndex { achievements = A(Wrap<W.AwardSteamAchievementItem>(new AwardSteamAchievementItem()), wanted), index = I(1) });
		Assert.Equal(("P2", "drift", true), (action.playfabID.Value, action.achievementName.Value, action.result.Value));
		Assert.Same(wanted, action.storeAchievement.Value);
	}

	[Fact]
	public void GetCharacterData()
	{
		var record = new UserDataRecord();
		// Shares its answer and check with the internal and read-only variants below, since all
		// three use the same request and result shapes.
		var action = Run(new PVUEActionsServerGetCharacterData { characterID = S("C1"), playfabID = S("P1"), keys = A("paint"), ifChangedFromDataVersion = I(2) }, "Server/GetCharacterData", CharacterData(record));
		AssertCharacterData(record, action.characterIDResponse.Value, action.Data_Keys, action.Data_Values, action.dataVersion.Value);
	}

	[Fact]
	public void GetCharacterInternalData()
	{
		var record = new UserDataRecord();
		var action = Run(new PVUEActionsServerGetCharacterInternalData { characterID = S("C1"), playfabID = S("P1"), keys = A("paint"), ifChangedFromDataVersion = I(2) }, "Server/GetCharacterInternalData", CharacterData(record));
		AssertCharacterData(record, action.characterIDResponse.Value, action.Data_Keys, action.Data_Values, action.dataVersion.Value);
	}

	[Fact]
	public void GetCharacterInventory()
	{
		var item = new ItemInstance();
		var recharge = new VirtualCurrencyRechargeTime();
		var action = new PVUEActionsServerGetCharacterInventory { playfabID = S("P1"), characterID = S("C1"), catalogVersion = S("v1") };
		Run(action, "Server/GetCharacterInventory", (GetCharacterInventoryRequest r) =>
		{
			Assert.Equal(("P1", "C1", "v1"), (r.PlayFabId, r.CharacterId, r.CatalogVersion));
			return new GetCharacterInventoryResult { PlayFabId = "P1", CharacterId = "C1", Inventory = new List<ItemInstance> { item }, VirtualCurrency = new Dictionary<string, int> { ["GC"] = 7 }, VirtualCurrencyRechargeTimes = new Dictionary<string, VirtualCurrencyRechargeTime> { ["GC"] = recharge } };
		});
		Assert.Equal(("P1", "C1"), (action.playfabIDResponse.Value, action.characterIDResponse.Value));
		Assert.Same(item, Unwrap<ItemInstance>(Assert.Single(action.inventory.Values)));
		Assert.Equal(new[] { "GC" }, action.VirtualCurrency_Keys.Values);
		Assert.Equal(new object[] { 7 }, action.VirtualCurrency_Values.Values);
		Assert.Equal(new[] { "GC" }, action.VirtualCurrencyRecharge_Keys.Values);
		Assert.Same(recharge, Unwrap<VirtualCurrencyRechargeTime>(Assert.Single(action.VirtualCurrencyRecharge_Values.Values)));

		// A title with no recharging currencies gets no recharge map.
		Run(action, "Server/GetCharacterInventory", (GetCharacterInventoryRequest r) => new GetCharacterInventoryResult { Inventory = new List<ItemInstance>(), VirtualCurrency = new Dictionary<string, int>() });
		Assert.Empty(action.VirtualCurrencyRecharge_Values.Values);
	}

	[Fact]
	public void GetCharacterLeaderboard()
	{
		var entry = new CharacterLeaderboardEntry();
		var action = new PVUEActionsServerGetCharacterLeaderboard { characterID = S("C1"), statisticName = S("laps"), startPosition = I(0), maxResultsCount = I(10), characterType = S("driver") };
		Run(action, "Server/GetCharacterLeaderboard", (GetCharacterLeaderboardRequest r) =>
		{
			// All five inputs, including position 0 and count 10, must pass straight into the
			// request.
			Assert.Equal(("C1", "laps", 0, 10, "driver"), (r.CharacterId, r.StatisticName, r.StartPosition, r.MaxResultsCount, r.CharacterType));
			return new GetCharacterLeaderboardResult { Leaderboard = new List<CharacterLeaderboardEntry> { entry } };
		});
		Assert.Same(entry, Unwrap<CharacterLeaderboardEntry>(Assert.Single(action.leaderBoard.Values)));
	}

	[Fact]
	public void GetCharacterReadOnlyData()
	{
		var record = new UserDataRecord();
		var action = Run(new PVUEActionsServerGetCharacterReadOnlyData { characterID = S("C1"), playfabID = S("P1"), keys = A("paint"), ifChangedFromDataVersion = I(2) }, "Server/GetCharacterReadOnlyData", CharacterData(record));
		AssertCharacterData(record, action.characterIDResponse.Value, action.Data_Keys, action.Data_Values, action.dataVersion.Value);
	}

	[Fact]
	public void GetCharacterStatistics()
	{
		var action = new PVUEActionsServerGetCharacterStatistics { playfabID = S("P1"), characterID = S("C1") };
		Run(action, "Server/GetCharacterStatistics", (GetCharacterStatisticsRequest r) =>
		{
			Assert.Equal(("P1", "C1"), (r.PlayFabId, r.CharacterId));
			return new GetCharacterStatisticsResult { CharacterStatistics = new Dictionary<string, int> { ["laps"] = 9 } };
		});
		// Statistics are split into key and value arrays, like the currency maps.
		Assert.Equal(new[] { "laps" }, action.CharacterStatistics_Keys.Values);
		Assert.Equal(new object[] { 9 }, action.CharacterStatistics_Value.Values);
	}

	[Fact]
	public void GetFriendLeaderboard()
	{
		var entry = new PlayerLeaderboardEntry();
		var action = new PVUEActionsServerGetFriendLeaderboard { playfabID = S("P1"), statisticName = S("laps"), startPosition = I(5), maxResultsCount = I(20), includeFacebookFriends = false };
		Run(action, "Server/GetFriendLeaderboard", (GetFriendLeaderboardRequest r) =>
		{
			// The action sets only the Facebook flag, yet the request is expected to carry
			// IncludeSteamFriends true and IncludeFacebookFriends false.
			Assert.Equal(("P1", "laps", 5, 20, true, false), (r.PlayFabId, r.StatisticName, r.StartPosition, r.MaxResultsCount, r.IncludeSteamFriends, r.IncludeFacebookFriends));
			return new GetFriendLeaderboardResult { Leaderboard = new List<PlayerLeaderboardEntry> { entry } };
		});
		Assert.Same(entry, Unwrap<PlayerLeaderboardEntry>(Assert.Single(action.leaderBoard.Values)));
	}
}
