/*
 * Tests server actions for user data, inventory, item grants, matchmaking, game registration,
 * friends, tags, reports and bans. Each test sets an action's inputs and runs it on a route with a
 * handler that asserts on the request and returns a canned result. It then checks the action's
 * output fields. The user-data tests share one handler factory and one output checker because
 * their requests and results have the same shape, and the item-grant tests share a helper that
 * unwraps the grant results.
 */
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab.ServerModels;
using Xunit;
using static Helpers;
using W = WeltaLin.ServerModels;

public class ServerInventoryActionTests
{
	/// <summary>
	/// Builds the handler shared by the user-data tests. It checks the keys and that PlayFabId P1
	/// and IfChangedFromDataVersion 5 arrive, the latter as unsigned 5u although the actions are
	/// given an int. It answers with data version 6 and a single record under garage. Passing null
	/// for keys covers the empty-key case, where the request carries null.
	/// </summary>
	static Func<GetUserDataRequest, object> UserData(UserDataRecord record, string[] keys) => r =>
	{
		Assert.Equal(keys, r.Keys);
		Assert.Equal(("P1", 5u), (r.PlayFabId, r.IfChangedFromDataVersion));
		return new GetUserDataResult { PlayFabId = "P1", DataVersion = 6, Data = new Dictionary<string, UserDataRecord> { ["garage"] = record } };
	};

	/// <summary>
	/// Checks what the actions make of that reply: the key array holds only garage, the value array
	/// holds the very record sent, and the version output is 6. The version comes in as a plain int
	/// because the actions name that field either dataVersion or DataVersion.
	/// </summary>
	static void AssertUserData(UserDataRecord record, FsmArray keys, FsmArray values, int version)
	{
		Assert.Equal(new[] { "garage" }, keys.Values);
		Assert.Same(record, Unwrap<UserDataRecord>(Assert.Single(values.Values)));
		Assert.Equal(6, version);
	}

	/// <summary>
	/// Unwraps every entry of a grant-result output array back to the GrantedItemInstance it came
	/// from, keeping their order.
	/// </summary>
	static GrantedItemInstance[] Granted(FsmArray results) => Array.ConvertAll(results.Values, Unwrap<GrantedItemInstance>);

	[Fact]
	public void GetUserData()
	{
		var record = new UserDataRecord();
		var action = Run(new PVUEActionsServerGetUserData { playfabID = S("P1"), keys = Strings("garage"), ifChangedFromDataVersion = I(5) }, "Server/GetUserData", UserData(record, new[] { "garage" }));
		AssertUserData(record, action.Data_Keys, action.Data_Values, action.dataVersion.Value);
		// This read action also echoes the player ID into thePlayfabID; the two publisher-data
		// tests below do not check such a field.
		Assert.Equal("P1", action.thePlayfabID.Value);
	}

	[Fact]
	public void GetUserInternalData()
	{
		var record = new UserDataRecord();
		var action = Run(new PVUEActionsServerGetUserInternalData { playfabID = S("P1"), keys = Strings("garage"), ifChangedFromDataVersion = I(5) }, "Server/GetUserInternalData", UserData(record, new[] { "garage" }));
		AssertUserData(record, action.Data_Keys, action.Data_Values, action.dataVersion.Value);
		Assert.Equal("P1", action.thePlayfabID.Value);
	}

	[Fact]
	public void GetUserInternalPublisherData()
	{
		var record = new UserDataRecord();
		// Empty keys here, so the handler expects null keys. The route puts Internal after
		// Publisher while the action name puts it before, and the test expects the route exactly
		// as written.
		var action = Run(new PVUEActionsServerGetUserInternalPublisherData { playfabID = S("P1"), keys = Strings(), ifChangedFromDataVersion = I(5) }, "Server/GetUserPublisherInternalData", UserData(record, null));
		AssertUserData(record, action.Data_Keys, action.Data_Values, action.DataVersion.Value);
	}

	[Fact]
	public void GetUserInventory()
	{
		var item = new ItemInstance();
		var recharge = new VirtualCurrencyRechargeTime();
		var action = new PVUEActionsServerGetUserInventory { playfabID = S("P1") };
		Run(action, "Server/GetUserInventory", (GetUserInventoryRequest r) =>
		{
			Assert.Equal("P1", r.PlayFabId);
			// One response fills every output at once: the player ID, the item list, and two
			// currency dictionaries keyed by the same code GC.
			return new GetUserInventoryResult { PlayFabId = "P1", Inventory = new List<ItemInstance> { item }, VirtualCurrency = new Dictionary<string, int> { ["GC"] = 80 }, VirtualCurrencyRechargeTimes = new Dictionary<string, VirtualCurrencyRechargeTime> { ["GC"] = recharge } };
		});
		Assert.Equal("P1", action.playfabIDResponse.Value);
		Assert.Same(item, Unwrap<ItemInstance>(Assert.Single(action.inventory.Values)));
		Assert.Equal(new[] { "GC" }, action.VirtualCurrency_Keys.Values);
		// Currency amounts come back as boxed ints in the value array, so the expected array is
		// object[].
		Assert.Equal(new object[] { 80 }, action.VirtualCurrency_Values.Values);
		// For recharge times only the value array is checked; its keys are not asserted here.
		Assert.Same(recharge, Unwrap<VirtualCurrencyRechargeTime>(Assert.Single(action.VirtualCurrencyRecharge_Values.Values)));
	}

	[Fact]
	public void GetUserPublisherData()
	{
		var record = new UserDataRecord();
		var action = Run(new PVUEActionsServerGetUserPublisherData { playfabID = S("P1"), keys = Strings("garage"), ifChangedFromDataVersion = I(5) }, "Server/GetUserPublisherData", UserData(record, new[] { "garage" }));
		AssertUserData(record, action.Data_Keys, action.Data_Values, action.DataVersion.Value);
	}

	[Fact]
	public void GetUserPublisherReadOnlyData()
	{
		var record = new UserDataRecord();
		var action = Run(new PVUEActionsServerGetUserPublisherReadOnlyData { playfabID = S("P1"), keys = Strings("garage"), ifChangedFromDataVersion = I(5) }, "Server/GetUserPublisherReadOnlyData", UserData(record, new[] { "garage" }));
		AssertUserData(record, action.Data_Keys, action.Data_Values, action.DataVersion.Value);
		Assert.Equal("P1", action.thePlayfabID.Value);
	}

	[Fact]
	public void GetUserReadOnlyData()
	{
		var record = new UserDataRecord();
		var action = Run(new PVUEActionsServerGetUserReadOnlyData { playfabID = S("P1"), keys = Strings("garage"), ifChangedFromDataVersion = I(5) }, "Server/GetUserReadOnlyData", UserData(record, new[] { "garage" }));
		AssertUserData(record, action.Data_Keys, action.Data_Values, action.dataVersion.Value);
		Assert.Equal("P1", action.thePlayfabID.Value);
	}

	[Fact]
	public void GrantCharacterToUser()
	{
		var action = new PVUEActionsServerGrantCharacterToUser { playfabID = S("P1"), characterName = S("Racer"), characterType = S("driver") };
		Run(action, "Server/GrantCharacterToUser", (GrantCharacterToUserRequest r) =>
		{
			// Name and type are distinct strings, so a swap between them fails the tuple compare.
			Assert.Equal(("P1", "Racer", "driver"), (r.PlayFabId, r.CharacterName, r.CharacterType));
			return new GrantCharacterToUserResult { CharacterId = "C9" };
		});
		Assert.Equal("C9", action.characterID.Value);
	}

	[Fact]
	public void GrantItemsToCharacter()
	{
		var granted = new GrantedItemInstance();
		var action = new PVUEActionsServerGrantItemsToCharacter { playfabID = S("P1"), characterID = S("C1"), itemIDs = Strings("car"), catalogVersion = S("v1"), annotation = S("gift") };
		Run(action, "Server/GrantItemsToCharacter", (GrantItemsToCharacterRequest r) =>
		{
			Assert.Equal(("P1", "C1", "v1", "gift"), (r.PlayFabId, r.CharacterId, r.CatalogVersion, r.Annotation));
			Assert.Equal(new[] { "car" }, r.ItemIds);
			return new GrantItemsToCharacterResult { ItemGrantResults = new List<GrantedItemInstance> { granted } };
		});
		// The grant result is matched by identity after unwrapping, so a copied item would fail.
		Assert.Same(granted, Assert.Single(Granted(action.itemGrantResults)));
	}

	[Fact]
	public void GrantItemsToUser()
	{
		var granted = new GrantedItemInstance();
		// The item IDs here are an array of two separate values rather than one Strings call; the
		// request must keep their order, car then wheel.
		var action = new PVUEActionsServerGrantItemsToUser { playfabID = S("P1"), itemIDs = new[] { S("car"), S("wheel") }, catalogVersion = S("v1"), annotation = S("gift") };
		Run(action, "Server/GrantItemsToUser", (GrantItemsToUserRequest r) =>
		{
			Assert.Equal(("P1", "v1", "gift"), (r.PlayFabId, r.CatalogVersion, r.Annotation));
			Assert.Equal(new[] { "car", "wheel" }, r.ItemIds);
			return new GrantItemsToUserResult { ItemGrantResults = new List<GrantedItemInstance> { granted } };
		});
		Assert.Same(granted, Assert.Single(Granted(action.itemGrantResults)));
	}

	[Fact]
	public void GrantItemsToUsers()
	{
		var grant = new ItemGrant();
		var granted = new GrantedItemInstance();
		// Each ItemGrant goes in wrapped in the W type, and the request must hold the same
		// instance.
		var action = new PVUEActionsServerGrantItemsToUsers { itemGrants = A(new[] { Wrap<W.ItemGrant>(grant) }), catalogVersion = S("v1") };
		Run(action, "Server/GrantItemsToUsers", (GrantItemsToUsersRequest r) =>
		{
			Assert.Equal("v1", r.CatalogVersion);
			Assert.Same(grant, Assert.Single(r.ItemGrants));
			return new GrantItemsToUsersResult { ItemGrantResults = new List<GrantedItemInstance> { granted } };
		});
		Assert.Same(granted, Assert.Single(Granted(action.itemGrantResults)));
	}

	[Fact]
	public void ModifyItemUses()
	{
		var action = new PVUEActionsServerModifyItemUses { playfabID = S("P1"), itemInstanceID = S("I1"), usesToAdd = I(3) };
		Run(action, "Server/ModifyItemUses", (ModifyItemUsesRequest r) =>
		{
			// usesToAdd 3 reaches the request unchanged; the reply's RemainingUses 8 is
			// independent of it and is copied out as is.
			Assert.Equal(("P1", "I1", 3), (r.PlayFabId, r.ItemInstanceId, r.UsesToAdd));
			return new ModifyItemUsesResult { ItemInstanceId = "I1", RemainingUses = 8 };
		});
		Assert.Equal(("I1", 8), (action.itemID.Value, action.remainingUses.Value));
	}

	[Fact]
	public void MoveItemToCharacterFromCharacter()
	{
		// Move actions return empty results, so only the request fields are checked.
		Run(new PVUEActionsServerMoveItemToCharacterFromCharacter { playfabID = S("P1"), givingCharacterID = S("C1"), receivingCharacterID = S("C2"), itemInstanceID = S("I1") }, "Server/MoveItemToCharacterFromCharacter", (MoveItemToCharacterFromCharacterRequest r) =>
		{
			Assert.Equal(("P1", "C1", "C2", "I1"), (r.PlayFabId, r.GivingCharacterId, r.ReceivingCharacterId, r.ItemInstanceId));
			return new MoveItemToCharacterFromCharacterResult();
		});
	}

	[Fact]
	public void MoveItemToCharacterFromUser()
	{
		Run(new PVUEActionsServerMoveItemToCharacterFromUser { playfabID = S("P1"), characterID = S("C1"), itemInstanceID = S("I1") }, "Server/MoveItemToCharacterFromUser", (MoveItemToCharacterFromUserRequest r) =>
		{
			Assert.Equal(("P1", "C1", "I1"), (r.PlayFabId, r.CharacterId, r.ItemInstanceId));
			return new MoveItemToCharacterFromUserResult();
		});
	}

	[Fact]
	public void MoveItemToUserFromCharacter()
	{
		Run(new PVUEActionsServerMoveItemToUserFromCharacter { playfabID = S("P1"), characterID = S("C1"), itemInstanceID = S("I1") }, "Server/MoveItemToUserFromCharacter", (MoveItemToUserFromCharacterRequest r) =>
		{
			Assert.Equal(("P1", "C1", "I1"), (r.PlayFabId, r.CharacterId, r.ItemInstanceId));
			return new MoveItemToUserFromCharacterResult();
		});
	}

	[Fact]
	public void NotifyMatchmakerPlayerLeft()
	{
		var action = new PVUEActionsServerNotifyMatchmakerPlayerLeft { lobbyID = S("L1"), playfabID = S("P1") };
		Run(action, "Server/NotifyMatchmakerPlayerLeft", (NotifyMatchmakerPlayerLeftRequest r) =>
		{
			Assert.Equal(("L1", "P1"), (r.LobbyId, r.PlayFabId));
			return new NotifyMatchmakerPlayerLeftResult { PlayerState = "Left" };
		});
		// PlayerState arrives as a plain string and is copied to the output unchanged.
		Assert.Equal("Left", action.playerState.Value);
	}

	[Fact]
	public void RedeemCoupon()
	{
		var item = new ItemInstance();
		var action = new PVUEActionsServerRedeemCoupon { couponCode = S("FREECAR"), playfabID = S("P1"), catalogVersion = S("v1") };
		Run(action, "Server/RedeemCoupon", (RedeemCouponRequest r) =>
		{
			Assert.Equal(("FREECAR", "P1", "v1"), (r.CouponCode, r.PlayFabId, r.CatalogVersion));
			return new RedeemCouponResult { GrantedItems = new List<ItemInstance> { item } };
		});
		Assert.Same(item, Unwrap<ItemInstance>(Assert.Single(action.grantedItems.Values)));
	}

	[Fact]
	public void RedeemMatchmakerTicket()
	{
		var info = new UserAccountInfo();
		var action = new PVUEActionsServerRedeemMatchmakerTicket { ticket = S("T1"), lobbyID = S("L1") };
		Run(action, "Server/RedeemMatchmakerTicket", (RedeemMatchmakerTicketRequest r) =>
		{
			Assert.Equal(("T1", "L1"), (r.Ticket, r.LobbyId));
			return new RedeemMatchmakerTicketResult { TicketIsValid = true, UserInfo = info };
		});
		Assert.True(action.ticketIsValid.Value);
		// UserInfo is a single object, so it sits wrapped in an object output rather than in an
		// array.
		Assert.Same(info, Unwrap<UserAccountInfo>(action.userInfo.Value));
	}

	[Fact]
	public void RefreshGameServerInstanceHeartbeat()
	{
		Run(new PVUEActionsServerRefreshGameServerInstanceHeartbeat { lobbyID = S("L1") }, "Server/RefreshGameServerInstanceHeartbeat", (RefreshGameServerInstanceHeartbeatRequest r) =>
		{
			Assert.Equal("L1", r.LobbyId);
			return new RefreshGameServerInstanceHeartbeatResult();
		});
	}

	[Fact]
	public void RegisterGame()
	{
		// The port goes in as text, and Region is an enum passed straight through. Tags_Keys and
		// Tags_Values are parallel arrays joined by position into the Tags dictionary, here
		// map=city.
		var action = new PVUEActionsServerRegisterGame { serverHost = S("127.0.0.1"), serverPort = S("7777"), build = S("b1"), region = Region.EUWest, gameMode = S("race"), Tags_Keys = A("map"), Tags_Values = A("city") };
		Run(action, "Server/RegisterGame", (RegisterGameRequest r) =>
		{
			Assert.Equal(("127.0.0.1", "7777", "b1", Region.EUWest, "race"), (r.ServerHost, r.ServerPort, r.Build, r.Region, r.GameMode));
			Assert.Equal(new Dictionary<string, string> { ["map"] = "city" }, r.Tags);
			return new RegisterGameResult();
		});
	}

	[Fact]
	public void RemoveFriend()
	{
		Run(new PVUEActionsServerRemoveFriend { playfabID = S("P1"), friendPlayfabID = S("P2") }, "Server/RemoveFriend", (RemoveFriendRequest r) =>
		{
			Assert.Equal(("P1", "P2"), (r.PlayFabId, r.FriendPlayFabId));
			return new RemoveFriendResult();
		});
	}

	[Fact]
	public void RemovePlayerTag()
	{
		Run(new PVUEActionsServerRemovePlayerTag { playfabID = S("P1"), tagName = S("vip") }, "Server/RemovePlayerTag", (RemovePlayerTagRequest r) =>
		{
			Assert.Equal(("P1", "vip"), (r.PlayFabId, r.TagName));
			return new RemovePlayerTagResult();
		});
	}

	[Fact]
	public void ReportPlayer()
	{
		var action = new PVUEActionsServerReportPlayer { reporterID = S("P1"), reporteeID = S("P2"), titleID = S("T1"), comment = S("rude") };
		Run(action, "Server/ReportPlayer", (ReportPlayerServerRequest r) =>
		{
			Assert.Equal(("P1", "P2", "T1", "rude"), (r.ReporterId, r.ReporteeId, r.TitleId, r.Comment));
			return new ReportPlayerServerResult { Updated = true, SubmissionsRemaining = 4 };
		});
		// Both reply fields come back out: the updated flag and the count of submissions left, 4.
		Assert.Equal((true, 4), (action.updated.Value, action.submissionsRemaining.Value));
	}

	[Fact]
	public void RevokeAllBansForUser()
	{
		var ban = new BanInfo();
		var action = new PVUEActionsServerRevokeAllBansForUser { playfabID = S("P1") };
		Run(action, "Server/RevokeAllBansForUser", (RevokeAllBansForUserRequest r) =>
		{
			Assert.Equal("P1", r.PlayFabId);
			return new RevokeAllBansForUserResult { BanData = new List<BanInfo> { ban } };
		});
		Assert.Same(ban, Unwrap<BanInfo>(Assert.Single(action.banData.Values)));
	}

	[Fact]
	public void RevokeBans()
	{
		var ban = new BanInfo();
		// Ban IDs are given as an array of separate values and arrive as a string array in the
		// request.
		var action = new PVUEActionsServerRevokeBans { banIDs = new[] { S("B1") } };
		Run(action, "Server/RevokeBans", (RevokeBansRequest r) =>
		{
			Assert.Equal(new[] { "B1" }, r.BanIds);
			return new RevokeBansResult { BanData = new List<BanInfo> { ban } };
		});
		// Revoked bans come back wrapped one per array entry, as with RevokeAllBansForUser.
		Assert.Same(ban, Unwrap<BanInfo>(Assert.Single(action.banData.Values)));
	}
}
