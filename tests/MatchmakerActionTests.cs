/*
 * Checks the PlayMaker actions that wrap PlayFab Matchmaker calls, each run through Helpers.Run. A
 * test fills the action's inputs with S and I, and the answer delegate asserts that the request
 * carries those values. After the delegate returns a result, the test checks what the action
 * copied into its output variables. The error path uses RunRefused, which makes the service refuse
 * and expects the error text and event.
 */
using System.Collections.Generic;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab.MatchmakerModels;
using Xunit;
using static Helpers;

public class MatchmakerActionTests
{
	[Fact]
	public void AuthUser()
	{
		var action = new PVUEActionsMatchmakerAuthUser { authorizationTicket = S("ticket") };
		Run(action, "Matchmaker/AuthUser", (AuthUserRequest r) =>
		{
			Assert.Equal("ticket", r.AuthorizationTicket);
			return new AuthUserResult { Authorized = true, PlayFabId = "P1" };
		});
		Assert.True(action.authorized.Value);
		Assert.Equal("P1", action.playfabID.Value);
	}

	[Fact]
	public void MatchmakerErrorPath()
	{
		RunRefused(new PVUEActionsMatchmakerPlayerLeft { lobbyID = S("L"), playfabID = S("P") }, "Matchmaker/PlayerLeft");
	}

	[Fact]
	public void GetUserInfo()
	{
		var item = new ItemInstance();
		var recharge = new VirtualCurrencyRechargeTime();
		var action = new PVUEActionsMatchmakerGetUserInfo { playfabID = S("P1"), minCatalogVersion = I(3) };
		Run(action, "Matchmaker/UserInfo", (UserInfoRequest r) =>
		{
			// A tuple compares both fields in one assert; 3 comes from the FsmInt set above.
			Assert.Equal(("P1", 3), (r.PlayFabId, r.MinCatalogVersion));
			return new UserInfoResult
			{
				PlayFabId = "P1", Username = "ada", TitleDisplayName = "Ada", IsDeveloper = true, SteamId = "S1",
				Inventory = new List<ItemInstance> { item },
				VirtualCurrency = new Dictionary<string, int> { ["GC"] = 50 },
				VirtualCurrencyRechargeTimes = new Dictionary<string, VirtualCurrencyRechargeTime> { ["GC"] = recharge }
			};
		});
		Assert.Equal(("P1", "ada", "Ada"), (action.playfabIDResponse.Value, action.userName.Value, action.titleDisplayName.Value));
		// isDeveloper is expected as the text True, so the boolean reply is stored as a string.
		Assert.Equal(("True", "S1"), (action.isDeveloper.Value, action.steamID.Value));
		// Inventory entries come back wrapped, and Unwrap must return the very instance the
		// service returned.
		Assert.Same(item, Unwrap<ItemInstance>(Assert.Single(action.inventory.Values)));
		// Each dictionary is split into parallel key and value arrays.
		Assert.Equal(new object[] { "GC" }, action.VirtualCurrency_Keys.Values);
		Assert.Equal(new object[] { 50 }, action.VirtualCurrency_Values.Values);
		Assert.Equal(new object[] { "GC" }, action.VirtualCurrencyRecharge_Keys.Values);
		Assert.Same(recharge, Unwrap<VirtualCurrencyRechargeTime>(Assert.Single(action.VirtualCurrencyRecharge_Values.Values)));
	}

	[Fact]
	public void PlayerJoined()
	{
		Run(new PVUEActionsMatchmakerPlayerJoined { lobbyID = S("L"), playfabID = S("P") }, "Matchmaker/PlayerJoined", (PlayerJoinedRequest r) =>
		{
			Assert.Equal(("L", "P"), (r.LobbyId, r.PlayFabId));
			return new PlayerJoinedResult();
		});
	}

	[Fact]
	public void PlayerLeft()
	{
		Run(new PVUEActionsMatchmakerPlayerLeft { lobbyID = S("L"), playfabID = S("P") }, "Matchmaker/PlayerLeft", (PlayerLeftRequest r) =>
		{
			Assert.Equal(("L", "P"), (r.LobbyId, r.PlayFabId));
			return new PlayerLeftResult();
		});
	}

	[Fact]
	public void StartGame()
	{
		var action = new PVUEActionsMatchmakerStartGame { build = S("b7"), region = new FsmEnum { Value = Region.EUWest }, gameMode = S("race"), customCommandLineData = S("-laps 3"), externalMatchmakerEventEndpoint = S("http://localhost/events") };
		Run(action, "Matchmaker/StartGame", (StartGameRequest r) =>
		{
			// The region travels as an FsmEnum value and must reach the request unchanged, along
			// with the four string inputs.
			Assert.Equal((Region.EUWest, "b7", "race", "-laps 3", "http://localhost/events"), (r.Region, r.Build, r.GameMode, r.CustomCommandLineData, r.ExternalMatchmakerEventEndpoint));
			return new StartGameResult { GameID = "G1", ServerHostname = "localhost", ServerPort = 7777 };
		});
		Assert.Equal(("G1", "localhost", 7777), (action.gameID.Value, action.serverHostName.Value, action.serverPort.Value));
	}
}
