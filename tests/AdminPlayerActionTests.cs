/*
 * Exercises PlayMaker actions that turn PlayFab admin models into FSM variables, and actions that
 * call admin routes. The property readers are given wrapped models (Wrap<W.X>), either as one
 * object or as an array plus an index, and each test checks every output variable. The FromIndex
 * variants are also expected to store the chosen wrapper itself, which Assert.Same checks. Calling
 * actions are run with a route name and a handler lambda that asserts on the outgoing request and
 * returns a canned result, and the action's outputs are checked afterwards. Dates are expected as
 * DateTime.ToString() strings of the source values and enums as their names.
 */
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker.Actions;
using PlayFab.AdminModels;
using Xunit;
using static Helpers;
using W = WeltaLin.AdminModels;

/// <summary>
/// Each test builds its own action and fixtures, so no state is carried from one test to the next.
/// </summary>
public class AdminPlayerActionTests
{
	/// <summary>
	/// All expected timestamps are offsets from this one base value, so a test can write its
	/// expectation as Day.AddDays(n).ToString() without repeating a literal date.
	/// </summary>
	static readonly DateTime Day = new DateTime(2026, 4, 5);

	/// <summary>
	/// Sets every field that the profile readers expose to a value other than its default, and
	/// gives each collection exactly one element, so Assert.Single can take it and Assert.Same can
	/// check identity. A fresh instance is built on each call, so the two profile tests never share
	/// objects.
	/// </summary>
	static PlayerProfile Profile() => new PlayerProfile
	{
		PlayerId = "P1", TitleId = "T1", DisplayName = "Ada", PublisherId = "Pub", Origination = "Android", Created = Day, LastLogin = Day.AddDays(1), BannedUntil = Day.AddDays(2),
		Statistics = new Dictionary<string, int> { ["laps"] = 12 }, TotalValueToDateInUSD = 1999, ValuesToDate = new Dictionary<string, uint> { ["USD"] = 1999 },
		Tags = new List<string> { "vip" }, VirtualCurrencyBalances = new Dictionary<string, int> { ["GC"] = 40 },
		AdCampaignAttributions = new List<AdCampaignAttribution> { new AdCampaignAttribution() }, PushNotificationRegistrations = new List<PushNotificationRegistration> { new PushNotificationRegistration() },
		LinkedAccounts = new List<PlayerLinkedAccount> { new PlayerLinkedAccount() }, PlayerStatistics = new List<PlayerStatistic> { new PlayerStatistic() }
	};

	[Fact]
	public void GetGameModeInfoProperties()
	{
		// The populated mode comes first and an empty one second, and no index is supplied, so the
		// expected outputs ("race", 2, 8) can only come from element 0.
		var action = Run(new PVUEActionsAdminGetGameModeInfoProperties { gameMode = A(Wrap<W.GameModeInfo>(new GameModeInfo { Gamemode = "race", MinPlayerCount = 2, MaxPlayerCount = 8 }), Wrap<W.GameModeInfo>(new GameModeInfo())) });
		Assert.Equal(("race", 2, 8), (action.theGameMode.Value, action.minPlayerCount.Value, action.maxPlayerCount.Value));
	}

	[Fact]
	public void GetGameModeInfoPropertiesFromIndex()
	{
		var wanted = Wrap<W.GameModeInfo>(new GameModeInfo { Gamemode = "drift", MinPlayerCount = 1, MaxPlayerCount = 4 });
		// The wanted model sits second, behind an empty default one, so the outputs only match if
		// the reader honours the index rather than taking element 0.
		var action = Run(new PVUEActionsAdminGetGameModeInfoPropertiesFromIndex { gameModes = A(Wrap<W.GameModeInfo>(new GameModeInfo()), wanted), index = I(1) });
		Assert.Equal(("drift", 1, 4), (action.gameMode.Value, action.minPlayerCount.Value, action.maxPlayerCount.Value));
		// Assert.Same requires that the stored value is the wrapper instance from the input array,
		// not a new wrapper around the same model.
		Assert.Same(wanted, action.storeGameModeInfo.Value);
	}

	[Fact]
	public void GetActionGroupResultProperties()
	{
		// Name and Id get different strings, so if the name and id outputs were swapped the tuple
		// comparison would fail.
		var action = Run(new PVUEActionsAdminGetGetActionGroupResultProperties { actionGroup = O(Wrap<W.GetActionGroupResult>(new GetActionGroupResult { Name = "rewards", Id = "G1" })) });
		Assert.Equal(("rewards", "G1"), (action.name.Value, action.id.Value));
	}

	[Fact]
	public void GetActionGroupResultPropertiesFromIndex()
	{
		var wanted = Wrap<W.GetActionGroupResult>(new GetActionGroupResult { Name = "bans", Id = "G2" });
		// As with game modes, an empty group at position 0 makes a reader that ignores the index
		// produce nulls and fail.
		var action = Run(new PVUEActionsAdminGetGetActionGroupResultPropertiesFromIndex { actionGroups = A(Wrap<W.GetActionGroupResult>(new GetActionGroupResult()), wanted), index = I(1) });
		Assert.Equal(("bans", "G2"), (action.name.Value, action.id.Value));
		Assert.Same(wanted, action.storeActionGroup.Value);
	}

	[Fact]
	public void GetSegmentResultProperties()
	{
		// All three fields are distinct, so a mix-up among id, name and ABTestParent shows up in
		// the tuple comparison.
		var action = Run(new PVUEActionsAdminGetGetSegmentResultProperties { segment = O(Wrap<W.GetSegmentResult>(new GetSegmentResult { Id = "S1", Name = "Whales", ABTestParent = "AB" })) });
		Assert.Equal(("S1", "Whales", "AB"), (action.segmentID.Value, action.segmentName.Value, action.abTestParent.Value));
	}

	[Fact]
	public void GetSegmentResultPropertiesFromIndex()
	{
		var wanted = Wrap<W.GetSegmentResult>(new GetSegmentResult { Id = "S2", Name = "New", ABTestParent = "B" });
		var action = Run(new PVUEActionsAdminGetGetSegmentResultPropertiesFromIndex { segments = A(Wrap<W.GetSegmentResult>(new GetSegmentResult()), wanted), index = I(1) });
		Assert.Equal(("S2", "New", "B"), (action.segmentID.Value, action.segmentName.Value, action.abTestParent.Value));
		Assert.Same(wanted, action.storeSegmentsInfo.Value);
	}

	[Fact]
	public void GetMatchmakerGameInfo()
	{
		// The lobby id is the only input, and the handler checks that it reaches the request's
		// LobbyId.
		var action = new PVUEActionsAdminGetMatchmakerGameInfo { lobbyID = S("L1") };
		Run(action, "Admin/GetMatchmakerGameInfo", (GetMatchmakerGameInfoRequest r) =>
		{
			Assert.Equal("L1", r.LobbyId);
			// Every result field is set, so each of the action's output variables is tested
			// against a known value.
			return new GetMatchmakerGameInfoResult { LobbyId = "L1", TitleId = "T1", StartTime = Day, EndTime = Day.AddHours(1), Mode = "race", BuildVersion = "b1", Region = "EUWest", Players = new List<string> { "P1", "P2" }, ServerAddress = "127.0.0.1", ServerPort = 7777 };
		});
		// StartTime and EndTime are expected as strings produced by DateTime.ToString(), which
		// depends on the current culture, so the expectation is built the same way rather than as
		// a literal.
		Assert.Equal(("L1", "T1", Day.ToString(), Day.AddHours(1).ToString()), (action.theLobbyID.Value, action.titleID.Value, action.startTime.Value, action.endTime.Value));
		Assert.Equal(("race", "b1", "EUWest", "127.0.0.1", 7777), (action.mode.Value, action.buildVersion.Value, action.region.Value, action.serverAddress.Value, action.serverPort.Value));
		// The Players list is expected to come back as an array with its order kept.
		Assert.Equal(new[] { "P1", "P2" }, action.players.Values);
	}

	[Fact]
	public void GetMatchmakerGameModes()
	{
		// An empty GameModeInfo is enough here, because only its identity is checked afterwards.
		var mode = new GameModeInfo();
		var action = new PVUEActionsAdminGetMatchmakerGameModes { buildVersion = S("b1") };
		Run(action, "Admin/GetMatchmakerGameModes", (GetMatchmakerGameModesRequest r) =>
		{
			Assert.Equal("b1", r.BuildVersion);
			return new GetMatchmakerGameModesResult { GameModes = new List<GameModeInfo> { mode } };
		});
		// The result's modes are expected to be published wrapped, and unwrapping the single
		// element must give back the very instance the handler returned.
		Assert.Same(mode, Unwrap<GameModeInfo>(Assert.Single(action.gameModes.Values)));
	}

	[Fact]
	public void GetPlayerLinkedAccountProperties()
	{
		// Four distinct strings, so each linked-account field is mapped to its own output.
		var action = Run(new PVUEActionsAdminGetPlayerLinkedAccountProperties { playerLinkedAccounts = O(Wrap<W.PlayerLinkedAccount>(new PlayerLinkedAccount { Platform = "Steam", PlatformUserId = "S1", Username = "ada", Email = "ada@example.org" })) });
		Assert.Equal(("Steam", "S1", "ada", "ada@example.org"), (action.platform.Value, action.platformUserID.Value, action.username.Value, action.email.Value));
	}

	[Fact]
	public void GetPlayerLinkedAccountPropertiesFromIndex()
	{
		// The wanted account's values all differ from the single-object test, so one test's values
		// cannot satisfy the other.
		var wanted = Wrap<W.PlayerLinkedAccount>(new PlayerLinkedAccount { Platform = "Google", PlatformUserId = "G1", Username = "bob", Email = "bob@example.org" });
		var action = Run(new PVUEActionsAdminGetPlayerLinkedAccountPropertiesFromIndex { playerLinkedAccounts = A(Wrap<W.PlayerLinkedAccount>(new PlayerLinkedAccount()), wanted), index = I(1) });
		Assert.Equal(("Google", "G1", "bob", "bob@example.org"), (action.platform.Value, action.platformUserID.Value, action.username.Value, action.email.Value));
		Assert.Same(wanted, action.storePlayerLinkedAccount.Value);
	}

	[Fact]
	public void GetPlayerProfileProperties()
	{
		var profile = Profile();
		// The single-object reader takes the full profile and is checked across scalars, dates,
		// dictionaries and nested lists.
		var action = Run(new PVUEActionsAdminGetPlayerProfileProperties { playerProfile = O(Wrap<W.PlayerProfile>(profile)) });
		Assert.Equal(("P1", "T1", "Ada", "Pub", "Android"), (action.playerID.Value, action.titleID.Value, action.displayName.Value, action.publisherID.Value, action.origination.Value));
		// Created, LastLogin and BannedUntil are one day apart, so any swap between the three date
		// outputs would be caught.
		Assert.Equal((Day.ToString(), Day.AddDays(1).ToString(), Day.AddDays(2).ToString()), (action.created.Value, action.lastLogin.Value, action.bannedUntil.Value));
		// Each dictionary is expected to be split into a pair of parallel arrays, keys in one and
		// values in the other, with one entry in each.
		Assert.Equal(new[] { "laps" }, action.Statistics_Keys.Values);
		Assert.Equal(new object[] { 12 }, action.Statistics_Values.Values);
		Assert.Equal(1999, action.totalValueToDateInUSD.Value);
		Assert.Equal(new[] { "USD" }, action.ValuesToDate_Keys.Values);
		Assert.Equal(new object[] { 1999 }, action.ValuesToDate_Values.Values);
		Assert.Equal(new[] { "vip" }, action.tags.Values);
		Assert.Equal(new[] { "GC" }, action.VirtualCurrencyBalances_Keys.Values);
		Assert.Equal(new object[] { 40 }, action.VirtualCurrencyBalances_Values.Values);
		// Nested model lists come out as wrapped arrays, and Unwrap on the single element must
		// return the profile's own object, which shows that no copy is expected.
		Assert.Same(profile.AdCampaignAttributions[0], Unwrap<AdCampaignAttribution>(Assert.Single(action.adCampaignAttributions.Values)));
		Assert.Same(profile.PushNotificationRegistrations[0], Unwrap<PushNotificationRegistration>(Assert.Single(action.pushNotificationRegistrations.Values)));
		Assert.Same(profile.LinkedAccounts[0], Unwrap<PlayerLinkedAccount>(Assert.Single(action.linkedAccounts.Values)));
		Assert.Same(profile.PlayerStatistics[0], Unwrap<PlayerStatistic>(Assert.Single(action.playerStatistics.Values)));
	}

	[Fact]
	public void GetPlayerProfilePropertiesFromIndex()
	{
		var profile = Profile();
		var wanted = Wrap<W.PlayerProfile>(profile);
		// An empty profile at position 0 means that a match on the checked fields proves the
		// element at the index was read.
		var action = Run(new PVUEActionsAdminGetPlayerProfilePropertiesFromIndex { playerProfiles = A(Wrap<W.PlayerProfile>(new PlayerProfile()), wanted), index = I(1) });
		// Only a subset of fields is checked here, enough to cover a string, a date, two
		// dictionary value arrays and a nested list.
		Assert.Equal(("P1", "Ada", Day.AddDays(2).ToString()), (action.playerID.Value, action.displayName.Value, action.bannedUntil.Value));
		Assert.Equal(new object[] { 1999 }, action.ValuesToDate_Values.Values);
		Assert.Equal(new object[] { 40 }, action.VirtualCurrencyBalances_Values.Values);
		Assert.Same(profile.PlayerStatistics[0], Unwrap<PlayerStatistic>(Assert.Single(action.playerStatistics.Values)));
		Assert.Same(wanted, action.storePlayerProfile.Value);
	}

	[Fact]
	public void GetPlayerSegments()
	{
		var segment = new GetSegmentResult();
		var action = new PVUEActionsAdminGetPlayerSegments { playfabID = S("P1") };
		// The route string is "Admin/GetPlayerSegments" while the request type is
		// GetPlayersSegmentsRequest, so the two spellings must not be unified.
		Run(action, "Admin/GetPlayerSegments", (GetPlayersSegmentsRequest r) =>
		{
			Assert.Equal("P1", r.PlayFabId);
			return new GetPlayersSegmentsResult { Segments = new List<GetSegmentResult> { segment } };
		});
		// The segment instance returned by the handler must come back unwrapped as the same
		// object.
		Assert.Same(segment, Unwrap<GetSegmentResult>(Assert.Single(action.segments.Values)));
	}

	[Fact]
	public void GetPlayerStatisticDefinitionProperties()
	{
		// Enum-typed fields are expected as their names ("Day", "Sum"), while CurrentVersion stays
		// numeric.
		var action = Run(new PVUEActionsAdminGetPlayerStatisticDefinitionProperties { statisticDefinition = O(Wrap<W.PlayerStatisticDefinition>(new PlayerStatisticDefinition { StatisticName = "laps", CurrentVersion = 3, VersionChangeInterval = StatisticResetIntervalOption.Day, AggregationMethod = StatisticAggregationMethod.Sum })) });
		Assert.Equal(("laps", 3, "Day", "Sum"), (action.statisticName.Value, action.currentVersion.Value, action.versionChangeInterval.Value, action.aggregationMethod.Value));
	}

	[Fact]
	public void GetPlayerStatisticDefinitionPropertiesFromIndex()
	{
		// VersionChangeInterval is left unset here, so the expected text comes from the enum's
		// default value.
		var wanted = Wrap<W.PlayerStatisticDefinition>(new PlayerStatisticDefinition { StatisticName = "wins", CurrentVersion = 1, AggregationMethod = StatisticAggregationMethod.Last });
		var action = Run(new PVUEActionsAdminGetPlayerStatisticDefinitionPropertiesFromIndex { statisticDefinitions = A(Wrap<W.PlayerStatisticDefinition>(new PlayerStatisticDefinition()), wanted), index = I(1) });
		// "Never" is what the unset interval is expected to read as, next to "Last" for the
		// aggregation that was set.
		Assert.Equal(("wins", 1, "Never", "Last"), (action.statisticName.Value, action.currentVersion.Value, action.versionChangeInterval.Value, action.aggregationMethod.Value));
		Assert.Same(wanted, action.storeDefinitions.Value);
	}

	[Fact]
	public void GetPlayerStatisticDefinitions()
	{
		var definition = new PlayerStatisticDefinition();
		// The action takes no inputs, so the handler ignores the request and only returns a list
		// with one definition.
		var action = Run(new PVUEActionsAdminGetPlayerStatisticDefinitions(), "Admin/GetPlayerStatisticDefinitions", (GetPlayerStatisticDefinitionsRequest r) => new GetPlayerStatisticDefinitionsResult { Statistics = new List<PlayerStatisticDefinition> { definition } });
		Assert.Same(definition, Unwrap<PlayerStatisticDefinition>(Assert.Single(action.statisticDefinitions.Values)));
	}

	[Fact]
	public void GetPlayerStatisticProperties()
	{
		// The statistic value and the statistic version are different numbers (12 and 2), so a
		// swap between the two int outputs is caught.
		var action = Run(new PVUEActionsAdminGetPlayerStatisticProperties { playerStatistic = O(Wrap<W.PlayerStatistic>(new PlayerStatistic { Id = "S1", Name = "laps", StatisticValue = 12, StatisticVersion = 2 })) });
		Assert.Equal(("S1", "laps", 12, 2), (action.statisticID.Value, action.statisticName.Value, action.statisticValue.Value, action.statisticVersion.Value));
	}

	[Fact]
	public void GetPlayerStatisticPropertiesFromIndex()
	{
		var wanted = Wrap<W.PlayerStatistic>(new PlayerStatistic { Id = "S2", Name = "wins", StatisticValue = 3, StatisticVersion = 1 });
		var action = Run(new PVUEActionsAdminGetPlayerStatisticPropertiesFromIndex { playerStatistics = A(Wrap<W.PlayerStatistic>(new PlayerStatistic()), wanted), index = I(1) });
		Assert.Equal(("S2", "wins", 3, 1), (action.statisticID.Value, action.statisticName.Value, action.statisticValue.Value, action.statisticVersion.Value));
		Assert.Same(wanted, action.storeStatistic.Value);
	}

	/// <summary>
	/// The four time fields are each a day apart, so a swap between any two of the time outputs
	/// fails the comparison.
	/// </summary>
	static PlayerStatisticVersion Version() => new PlayerStatisticVersion { StatisticName = "laps", Version = 4, ActivationTime = Day, DeactivationTime = Day.AddDays(1), ScheduledActivationTime = Day.AddDays(2), ScheduledDeactivationTime = Day.AddDays(3), Status = "Archived", ArchiveDownloadUrl = "http://localhost/archive" };

	[Fact]
	public void GetPlayerStatisticVersionProperties()
	{
		var action = Run(new PVUEActionsAdminGetPlayerStatisticVersionProperties { playerStatistic = O(Wrap<W.PlayerStatisticVersion>(Version())) });
		Assert.Equal(("laps", 4, "Archived", "http://localhost/archive"), (action.statisticName.Value, action.version.Value, action.archiveStatus.Value, action.archiveDownloadURL.Value));
		// All four time outputs are strings produced by ToString() from the matching offsets of
		// Day.
		Assert.Equal((Day.ToString(), Day.AddDays(1).ToString(), Day.AddDays(2).ToString(), Day.AddDays(3).ToString()), (action.activationTime.Value, action.deactivationTime.Value, action.scheduledActivationTime.Value, action.scheduledDeactivationTime.Value));
	}

	[Fact]
	public void GetPlayerStatisticVersionPropertiesFromIndex()
	{
		var wanted = Wrap<W.PlayerStatisticVersion>(Version());
		// The collection input is named playerStatistics although it holds version models, and the
		// action's field names have to be used as they stand.
		var action = Run(new PVUEActionsAdminGetPlayerStatisticVersionPropertiesFromIndex { playerStatistics = A(Wrap<W.PlayerStatisticVersion>(new PlayerStatisticVersion()), wanted), index = I(1) });
		// The FromIndex check covers one field of each kind: a name, a number, a status and the
		// last scheduled time.
		Assert.Equal(("laps", 4, "Archived", Day.AddDays(3).ToString()), (action.statisticName.Value, action.version.Value, action.archiveStatus.Value, action.scheduledDeactivationTime.Value));
		Assert.Same(wanted, action.storeStatistics.Value);
	}
}
