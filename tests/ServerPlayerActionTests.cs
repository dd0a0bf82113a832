/*
 * Tests server actions that read players, friends, leaderboards, segments, statistics, tags,
 * linked accounts and account info. Network actions run on a route with a handler that asserts on
 * the request and returns a canned result. Property-reader actions run with the action alone and
 * copy fields out of a wrapped object. The FromIndex variants take an array of wrapped objects and
 * an index, read the entry at that index, and store the chosen wrapper in an output. Dates compare
 * through ToString so the expected text follows the same culture as the action's.
 */
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker.Actions;
using PlayFab.ServerModels;
using Xunit;
using static Helpers;
using W = WeltaLin.ServerModels;

public class ServerPlayerActionTests
{
	/// <summary>
	/// A fixed base day, so every date output can be rebuilt as the same ToString text; offsets of
	/// one, two and three days keep the date fields distinct.
	/// </summary>
	static readonly DateTime Day = new DateTime(2026, 8, 9);

	/// <summary>
	/// Builds a profile with every field set and each collection holding one entry, so each output
	/// can be checked by value or by identity. Its dates differ by a day each, so a swapped field
	/// fails.
	/// </summary>
	static PlayerProfile Profile() => new PlayerProfile
	{
		PlayerId = "P1", TitleId = "T1", DisplayName = "Ada", PublisherId = "Pub", Origination = "IOS", Created = Day, LastLogin = Day.AddDays(1), BannedUntil = Day.AddDays(2),
		Statistics = new Dictionary<string, int> { ["laps"] = 12 }, TotalValueToDateInUSD = 499, ValuesToDate = new Dictionary<string, uint> { ["USD"] = 499 },
		Tags = new List<string> { "vip" }, VirtualCurrencyBalances = new Dictionary<string, int> { ["GC"] = 40 },
		AdCampaignAttributions = new List<AdCampaignAttribution> { new AdCampaignAttribution() }, PushNotificationRegistrations = new List<PushNotificationRegistration> { new PushNotificationRegistration() },
		LinkedAccounts = new List<PlayerLinkedAccount> { new PlayerLinkedAccount() }, PlayerStatistics = new List<PlayerStatistic> { new PlayerStatistic() }
	};

	[Fact]
	public void GetFriendsList()
	{
		var friend = new FriendInfo();
		// Steam true and Facebook false differ, so a swap of the two flags fails.
		var action = new PVUEActionsServerGetFriendsList { playfabID = S("P1"), includeSteamFriends = B(true), includeFacebookFriends = B(false) };
		Run(action, "Server/GetFriendsList", (GetFriendsListRequest r) =>
		{
			Assert.Equal(("P1", true, false), (r.PlayFabId, r.IncludeSteamFriends, r.IncludeFacebookFriends));
			return new GetFriendsListResult { Friends = new List<FriendInfo> { friend } };
		});
		Assert.Same(friend, Unwrap<FriendInfo>(Assert.Single(action.friends.Values)));
	}

	[Fact]
	public void GetActionGroupResultProperties()
	{
		// Run gets the action alone, with no route or handler, since this action only copies Name
		// and Id from the wrapped result given as input.
		var action = Run(new PVUEActionsServerGetGetActionGroupResultProperties { actionGroup = O(Wrap<W.GetActionGroupResult>(new GetActionGroupResult { Name = "rewards", Id = "G1" })) });
		Assert.Equal(("rewards", "G1"), (action.name.Value, action.id.Value));
	}

	[Fact]
	public void GetActionGroupResultPropertiesFromIndex()
	{
		var wanted = Wrap<W.GetActionGroupResult>(new GetActionGroupResult { Name = "bans", Id = "G2" });
		// Two entries with index 1: the first is blank, so reading the wrong entry would give a
		// null name and ID and fail.
		var action = Run(new PVUEActionsServerGetGetActionGroupResultPropertiesFromIndex { actionGroups = A(Wrap<W.GetActionGroupResult>(new GetActionGroupResult()), wanted), index = I(1) });
		Assert.Equal(("bans", "G2"), (action.name.Value, action.id.Value));
		// The stored output is the chosen wrapper itself, not a new one.
		Assert.Same(wanted, action.storeActionGroup.Value);
	}

	[Fact]
	public void GetLeaderboard()
	{
		var entry = new PlayerLeaderboardEntry();
		var action = new PVUEActionsServerGetLeaderboard { statisticName = S("laps"), startPosition = I(10), maxResultsCount = I(5) };
		Run(action, "Server/GetLeaderboard", (GetLeaderboardRequest r) =>
		{
			// The three inputs map one to one; 10 and 5 are distinct, so start and count cannot be
			// swapped unnoticed.
			Assert.Equal(("laps", 10, 5), (r.StatisticName, r.StartPosition, r.MaxResultsCount));
			return new GetLeaderboardResult { Leaderboard = new List<PlayerLeaderboardEntry> { entry } };
		});
		Assert.Same(entry, Unwrap<PlayerLeaderboardEntry>(Assert.Single(action.leaderBoard.Values)));
	}

	[Fact]
	public void GetLeaderboardAroundCharacter()
	{
		var entry = new CharacterLeaderboardEntry();
		var action = new PVUEActionsServerGetLeaderboardAroundCharacter { statisticName = S("laps"), playfabID = S("P1"), characterID = S("C1"), characterType = S("driver") };
		// Reset runs before Run because the test never sets MaxResultsCount, yet the handler
		// expects 10; that value comes from what Reset assigns.
		action.Reset();
		Run(action, "Server/GetLeaderboardAroundCharacter", (GetLeaderboardAroundCharacterRequest r) =>
		{
			Assert.Equal(("laps", "P1", "C1", "driver", 10), (r.StatisticName, r.PlayFabId, r.CharacterId, r.CharacterType, r.MaxResultsCount));
			return new GetLeaderboardAroundCharacterResult { Leaderboard = new List<CharacterLeaderboardEntry> { entry } };
		});
		Assert.Same(entry, Unwrap<CharacterLeaderboardEntry>(Assert.Single(action.leaderBoard.Values)));
	}

	[Fact]
	public void GetLeaderboardAroundUser()
	{
		var entry = new PlayerLeaderboardEntry();
		var action = new PVUEActionsServerGetLeaderboardAroundUser { statisticName = S("laps"), playfabID = S("P1"), maxResultsCount = I(3) };
		Run(action, "Server/GetLeaderboardAroundUser", (GetLeaderboardAroundUserRequest r) =>
		{
			Assert.Equal(("laps", "P1", 3), (r.StatisticName, r.PlayFabId, r.MaxResultsCount));
			return new GetLeaderboardAroundUserResult { Leaderboard = new List<PlayerLeaderboardEntry> { entry } };
		});
		Assert.Same(entry, Unwrap<PlayerLeaderboardEntry>(Assert.Single(action.leaderBoard.Values)));
	}

	[Fact]
	public void GetLeaderboardForUserCharacters()
	{
		var entry = new CharacterLeaderboardEntry();
		var action = new PVUEActionsServerGetLeaderboardForUserCharacters { statisticName = S("laps"), playfabID = S("P1"), maxResultsCount = I(4) };
		Run(action, "Server/GetLeaderboardForUserCharacters", (GetLeaderboardForUsersCharactersRequest r) =>
		{
			Assert.Equal(("laps", "P1", 4), (r.StatisticName, r.PlayFabId, r.MaxResultsCount));
			return new GetLeaderboardForUsersCharactersResult { Leaderboard = new List<CharacterLeaderboardEntry> { entry } };
		});
		Assert.Same(entry, Unwrap<CharacterLeaderboardEntry>(Assert.Single(action.leaderBoard.Values)));
	}

	[Fact]
	public void GetPlayerCombinedInfo()
	{
		var parameters = new GetPlayerCombinedInfoRequestParams();
		var payload = new GetPlayerCombinedInfoResultPayload();
		// The request parameters go in wrapped and must reach the request as the same instance;
		// the reply payload comes back wrapped in a single object output.
		var action = new PVUEActionsServerGetPlayerCombinedInfo { playfabID = S("P1"), infoRequestParameters = O(Wrap<W.GetPlayerCombinedInfoRequestParams>(parameters)) };
		Run(action, "Server/GetPlayerCombinedInfo", (GetPlayerCombinedInfoRequest r) =>
		{
			Assert.Equal("P1", r.PlayFabId);
			Assert.Same(parameters, r.InfoRequestParameters);
			return new GetPlayerCombinedInfoResult { PlayFabId = "P1", InfoResultPayload = payload };
		});
		// The echoed player ID goes to playfabIDResult, an output separate from the playfabID
		// input.
		Assert.Equal("P1", action.playfabIDResult.Value);
		Assert.Same(payload, Unwrap<GetPlayerCombinedInfoResultPayload>(action.infoResultPayload.Value));
	}

	[Fact]
	public void GetPlayerLinkedAccountProperties()
	{
		var action = Run(new PVUEActionsServerGetPlayerLinkedAccountProperties { playerLinkedAccount = O(Wrap<W.PlayerLinkedAccount>(new PlayerLinkedAccount { Platform = "Steam", PlatformUserId = "S1", Username = "ada", Email = "ada@example.org" })) });
		Assert.Equal(("Steam", "S1", "ada", "ada@example.org"), (action.platform.Value, action.platformUserID.Value, action.username.Value, action.email.Value));
	}

	[Fact]
	public void GetPlayerLinkedAccountPropertiesFromIndex()
	{
		var wanted = Wrap<W.PlayerLinkedAccount>(new PlayerLinkedAccount { Platform = "Google", PlatformUserId = "G1", Username = "bob", Email = "bob@example.org" });
		// As with action groups, the blank first entry makes index 1 the only way to see these
		// values.
		var action = Run(new PVUEActionsServerGetPlayerLinkedAccountPropertiesFromIndex { playerLinkedAccounts = A(Wrap<W.PlayerLinkedAccount>(new PlayerLinkedAccount()), wanted), index = I(1) });
		Assert.Equal(("Google", "G1", "bob", "bob@example.org"), (action.platform.Value, action.platformUserID.Value, action.username.Value, action.email.Value));
		Assert.Same(wanted, action.storePlayerLinkedAccount.Value);
	}

	[Fact]
	public void GetPlayerProfileProperties()
	{
		var profile = Profile();
		var action = Run(new PVUEActionsServerGetPlayerProfileProperties { playerProfile = O(Wrap<W.PlayerProfile>(profile)) });
		Assert.Equal(("P1", "T1", "Ada", "Pub", "IOS"), (action.playerID.Value, action.titleID.Value, action.displayName.Value, action.publisherID.Value, action.origination.Value));
		// Date fields come out as ToString text. Created, LastLogin and BannedUntil are the base
		// day plus 0, 1 and 2 days, so each must land in its own output.
		Assert.Equal((Day.ToString(), Day.AddDays(1).ToString(), Day.AddDays(2).ToString()), (action.created.Value, action.lastLogin.Value, action.bannedUntil.Value));
		// Dictionaries are split into key and value arrays, and the values are compared as boxed
		// numbers in object arrays.
		Assert.Equal(new[] { "laps" }, action.Statistics_Keys.Values);
		Assert.Equal(new object[] { 12 }, action.Statistics_Values.Values);
		// The USD total is a plain number output, kept apart from the per-currency ValuesToDate
		// array.
		Assert.Equal(499, action.totalValueToDateInUSD.Value);
		Assert.Equal(new object[] { 499 }, action.ValuesToDate_Values.Values);
		Assert.Equal(new[] { "vip" }, action.tags.Values);
		Assert.Equal(new object[] { 40 }, action.VirtualCurrencyBalances_Values.Values);
		// Each list in the profile comes back wrapped entry by entry, and unwrapping gives the
		// exact objects Profile put in.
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
		var action = Run(new PVUEActionsServerGetPlayerProfilePropertiesFromIndex { playerProfiles = A(Wrap<W.PlayerProfile>(new PlayerProfile()), wanted), index = I(1) });
		// A sample of fields is enough to prove index 1 was read, because the blank profile at
		// index 0 has none of these values.
		Assert.Equal(("P1", "Ada", Day.AddDays(2).ToString()), (action.playerID.Value, action.displayName.Value, action.bannedUntil.Value));
		Assert.Equal(new object[] { 12 }, action.Statistics_Values.Values);
		Assert.Equal(new object[] { 499 }, action.ValuesToDate_Values.Values);
		Assert.Same(profile.LinkedAccounts[0], Unwrap<PlayerLinkedAccount>(Assert.Single(action.linkedAccounts.Values)));
		Assert.Same(wanted, action.storePlayerProfile.Value);
	}

	[Fact]
	public void GetPlayerSegments()
	{
		var segment = new GetSegmentResult();
		var action = new PVUEActionsServerGetPlayerSegments { playfabID = S("P1") };
		Run(action, "Server/GetPlayerSegments", (GetPlayersSegmentsRequest r) =>
		{
			Assert.Equal("P1", r.PlayFabId);
			return new GetPlayersSegmentsResult { Segments = new List<GetSegmentResult> { segment } };
		});
		Assert.Same(segment, Unwrap<GetSegmentResult>(Assert.Single(action.segments.Values)));
	}

	[Fact]
	public void GetPlayerStatisticVersions()
	{
		var version = new PlayerStatisticVersion();
		var action = new PVUEActionsServerGetPlayerStatisticVersions { statisticName = S("laps") };
		Run(action, "Server/GetPlayerStatisticVersions", (GetPlayerStatisticVersionsRequest r) =>
		{
			Assert.Equal("laps", r.StatisticName);
			return new GetPlayerStatisticVersionsResult { StatisticVersions = new List<PlayerStatisticVersion> { version } };
		});
		Assert.Same(version, Unwrap<PlayerStatisticVersion>(Assert.Single(action.statisticVersions.Values)));
	}

	[Fact]
	public void GetPlayerStatistics()
	{
		var nameVersion = new StatisticNameVersion();
		var value = new StatisticValue();
		// Statistic names and wrapped name-versions both pass into the request, the names as
		// strings and the versions as the same instances.
		var action = new PVUEActionsServerGetPlayerStatistics { playfabID = S("P1"), statisticNames = Strings("laps"), statisticNameVersions = A(new[] { Wrap<W.StatisticNameVersion>(nameVersion) }) };
		Run(action, "Server/GetPlayerStatistics", (GetPlayerStatisticsRequest r) =>
		{
			Assert.Equal("P1", r.PlayFabId);
			Assert.Equal(new[] { "laps" }, r.StatisticNames);
			Assert.Same(nameVersion, Assert.Single(r.StatisticNameVersions));
			return new GetPlayerStatisticsResult { PlayFabId = "P1", Statistics = new List<StatisticValue> { value } };
		});
		Assert.Equal("P1", action.playfabIDResponse.Value);
		Assert.Same(value, Unwrap<StatisticValue>(Assert.Single(action.statistics.Values)));
	}

	[Fact]
	public void GetPlayerTags()
	{
		var action = new PVUEActionsServerGetPlayerTags { playfabID = S("P1"), nameSpace = S("title.T1") };
		Run(action, "Server/GetPlayerTags", (GetPlayerTagsRequest r) =>
		{
			// The nameSpace input maps to Namespace in the request, and the echoed ID goes to
			// thePlayfabID.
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
		var action = new PVUEActionsServerGetPlayersInSegment { segmentID = S("S1"), secondsToLive = I(60), maxBatchSize = I(100), continuationToken = S("c0") };
		Run(action, "Server/GetPlayersInSegment", (GetPlayersInSegmentRequest r) =>
		{
			// The int inputs 60 and 100 arrive as unsigned 60u and 100u. Token c0 is sent, and the
			// reply's c1 lands in continuationTokenResult, apart from the input.
			Assert.Equal(("S1", 60u, 100u, "c0"), (r.SegmentId, r.SecondsToLive, r.MaxBatchSize, r.ContinuationToken));
			return new GetPlayersInSegmentResult { ProfilesInSegment = 1, ContinuationToken = "c1", PlayerProfiles = new List<PlayerProfile> { profile } };
		});
		Assert.Equal((1, "c1"), (action.profilesInSegment.Value, action.continuationTokenResult.Value));
		Assert.Same(profile, Unwrap<PlayerProfile>(Assert.Single(action.playerProfiles.Values)));
	}

	[Fact]
	public void GetPlayfabIDsFromFacebookIDs()
	{
		var pair = new FacebookPlayFabIdPair();
		var action = new PVUEActionsServerGetPlayfabIDsFromFacebookIDs { facebookIDs = A("F1", "F2") };
		// The route spells PlayFab with a capital F while the action name does not; the test
		// expects this exact route.
		Run(action, "Server/GetPlayFabIDsFromFacebookIDs", (GetPlayFabIDsFromFacebookIDsRequest r) =>
		{
			Assert.Equal(new[] { "F1", "F2" }, r.FacebookIDs);
			return new GetPlayFabIDsFromFacebookIDsResult { Data = new List<FacebookPlayFabIdPair> { pair } };
		});
		// Each Facebook-to-PlayFab pair comes back wrapped in the data array.
		Assert.Same(pair, Unwrap<FacebookPlayFabIdPair>(Assert.Single(action.data.Values)));
	}

	[Fact]
	public void GetPlayfabIDsFromSteamIDs()
	{
		var pair = new SteamPlayFabIdPair();
		var action = new PVUEActionsServerGetPlayfabIDsFromSteamIDs { steamStringIDs = A("S1") };
		Run(action, "Server/GetPlayFabIDsFromSteamIDs", (GetPlayFabIDsFromSteamIDsRequest r) =>
		{
			Assert.Equal(new[] { "S1" }, r.SteamStringIDs);
			return new GetPlayFabIDsFromSteamIDsResult { Data = new List<SteamPlayFabIdPair> { pair } };
		});
		Assert.Same(pair, Unwrap<SteamPlayFabIdPair>(Assert.Single(action.data.Values)));
	}

	[Fact]
	public void GetRandomResultTables()
	{
		var listing = new RandomResultTableListing();
		var action = new PVUEActionsServerGetRandomResultTables { catalogVersion = S("v1"), tableIDs = new[] { S("drops") } };
		Run(action, "Server/GetRandomResultTables", (GetRandomResultTablesRequest r) =>
		{
			Assert.Equal("v1", r.CatalogVersion);
			Assert.Equal(new[] { "drops" }, r.TableIDs);
			// Tables keyed by ID come back split, with the IDs in Tables_Keys and the wrapped
			// listings in Tables_Values.
			return new GetRandomResultTablesResult { Tables = new Dictionary<string, RandomResultTableListing> { ["drops"] = listing } };
		});
		Assert.Equal(new[] { "drops" }, action.Tables_Keys.Values);
		Assert.Same(listing, Unwrap<RandomResultTableListing>(Assert.Single(action.Tables_Values.Values)));
	}

	[Fact]
	public void GetUserAccountInfo()
	{
		var action = new PVUEActionsServerGetUserAccountInfo { PlayfabID = S("P1") };
		Run(action, "Server/GetUserAccountInfo", (GetUserAccountInfoRequest r) =>
		{
			Assert.Equal("P1", r.PlayFabId);
			return new GetUserAccountInfoResult
			{
				UserInfo = new UserInfo
				{
					PlayFabId = "P1", Username = "ada", Created = Day,
					TitleInfo = new TitleInfo { DisplayName = "Ada", Origination = "Android", Created = Day, FirstLogin = Day, LastLogin = Day.AddDays(3), isBanned = true },
					GoogleInfo = new GoogleInfo { GoogleId = "G1", GoogleEmail = "ada@example.org", GoogleGender = "f", GoogleLocale = "tr" }
				}
			};
		});
		// The reply nests TitleInfo and GoogleInfo inside UserInfo, and the action flattens their
		// fields into separate outputs.
		Assert.Equal(("P1", "ada", Day.ToString()), (action.thePlayFabID.Value, action.userName.Value, action.created.Value));
		// titleInfoLastLogin is the base day plus 3, distinct from Created, so the right date
		// field must be read.
		Assert.Equal(("Ada", "Android", Day.AddDays(3).ToString(), true), (action.titleInfoDisplayName.Value, action.titleInfoOrigination.Value, action.titleInfoLastLogin.Value, action.titleInfoIsBanned.Value));
		Assert.Equal(("G1", "ada@example.org", "f", "tr"), (action.googleInfoID.Value, action.googleInfoEmail.Value, action.googleInfoGender.Value, action.googleInfoLocale.Value));
		// No SteamInfo is in the reply, so the Steam ID output stays null.
		Assert.Null(action.steamInfoID.Value);

		// A response with no ban state reads as not banned.
		Run(action, "Server/GetUserAccountInfo", (GetUserAccountInfoRequest r) => new GetUserAccountInfoResult { UserInfo = new UserInfo { TitleInfo = new TitleInfo { Origination = "Android" } } });
		// This is the same action instance as before, so the assert also shows the earlier true is
		// replaced on a second run rather than kept.
		Assert.False(action.titleInfoIsBanned.Value);
	}

	[Fact]
	public void GetUserBans()
	{
		var ban = new BanInfo();
		var action = new PVUEActionsServerGetUserBans { playfabID = S("P1") };
		Run(action, "Server/GetUserBans", (GetUserBansRequest r) =>
		{
			Assert.Equal("P1", r.PlayFabId);
			return new GetUserBansResult { BanData = new List<BanInfo> { ban } };
		});
		// Bans come back as one wrapped BanInfo per array entry.
		Assert.Same(ban, Unwrap<BanInfo>(Assert.Single(action.banData.Values)));
	}
}
