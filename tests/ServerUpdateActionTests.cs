/*
 * Tests PlayFab server PlayMaker actions by building each action with fixed inputs and handing it
 * to Run together with a path string and a handler. The handler asserts that the request the
 * action built carries those inputs in the right properties, then returns a canned result, and
 * several tests then check that the action copied result fields into its output variables.
 * Parallel key and value arrays are expected to become request dictionaries, and wrapped model
 * objects to reach the request as the same instances. Timestamp strings are expected to be parsed,
 * or left null when empty.
 */
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab.ServerModels;
using Xunit;
using static Helpers;
using W = WeltaLin.ServerModels;

public class ServerUpdateActionTests
{
	/// <summary>
	/// Stamp has whole seconds and no fraction, so its default string form keeps every part that
	/// the event actions parse back, and the two timestamp tests can compare the result for
	/// equality.
	/// </summary>
	static readonly DateTime Stamp = new DateTime(2026, 9, 10, 11, 12, 13);

	/// <summary>
	/// Builds a handler shared by the three character-data tests; it checks fixed ids, one data
	/// pair and one removal key, so each caller must set exactly P1, C1, paint = red and old, with
	/// only the permission varying. Returning DataVersion 4 lets callers confirm the action copied
	/// the result back into dataVersion.
	/// </summary>
	static Func<UpdateCharacterDataRequest, object> CharacterData(UserDataPermission permission) => r =>
	{
		Assert.Equal(("P1", "C1", permission), (r.PlayFabId, r.CharacterId, r.Permission));
		Assert.Equal(new Dictionary<string, string> { ["paint"] = "red" }, r.Data);
		Assert.Equal(new[] { "old" }, r.KeysToRemove);
		return new UpdateCharacterDataResult { DataVersion = 4 };
	};

	/// <summary>
	/// Same pattern for user-level data requests, with garage = "3 cars" as the single pair; the
	/// permission argument is what the request must carry.
	/// </summary>
	static Func<UpdateUserDataRequest, object> UserData(UserDataPermission permission) => r =>
	{
		Assert.Equal(("P1", permission), (r.PlayFabId, r.Permission));
		Assert.Equal(new Dictionary<string, string> { ["garage"] = "3 cars" }, r.Data);
		Assert.Equal(new[] { "old" }, r.KeysToRemove);
		return new UpdateUserDataResult { DataVersion = 4 };
	};

	/// <summary>
	/// Internal-data requests carry no permission, so this handler checks only the player id, the
	/// data and the removal keys.
	/// </summary>
	static Func<UpdateUserInternalDataRequest, object> InternalData() => r =>
	{
		Assert.Equal("P1", r.PlayFabId);
		Assert.Equal(new Dictionary<string, string> { ["garage"] = "3 cars" }, r.Data);
		Assert.Equal(new[] { "old" }, r.KeysToRemove);
		return new UpdateUserInternalDataResult { DataVersion = 4 };
	};

	[Fact]
	public void RevokeInventoryItem()
	{
		// The action's inputs are listed in a different order from the request fields; the tuple
		// fixes which input must land in which property.
		Run(new PVUEActionsServerRevokeInventoryItem { playfabID = S("P1"), itemInstanceID = S("I1"), characterID = S("C1") }, "Server/RevokeInventoryItem", (RevokeInventoryItemRequest r) =>
		{
			Assert.Equal(("P1", "C1", "I1"), (r.PlayFabId, r.CharacterId, r.ItemInstanceId));
			return new RevokeInventoryItemResult();
		});
	}

	[Fact]
	public void SendPushNotification()
	{
		// The action field is spelled recepient while the request property is Recipient; the check
		// proves the value crosses between them.
		Run(new PVUEActionsServerSendPushNotification { recepient = S("P1"), message = S("New car!"), subject = S("Garage") }, "Server/SendPushNotification", (SendPushNotificationRequest r) =>
		{
			Assert.Equal(("P1", "New car!", "Garage"), (r.Recipient, r.Message, r.Subject));
			return new SendPushNotificationResult();
		});
	}

	[Fact]
	public void SetGameServerInstanceData()
	{
		// The server data is a raw JSON string and must arrive unchanged, escaped quotes included.
		Run(new PVUEActionsServerSetGameServerInstanceData { lobbyID = S("L1"), gameServerData = S("{\"laps\":3}") }, "Server/SetGameServerInstanceData", (SetGameServerInstanceDataRequest r) =>
		{
			Assert.Equal(("L1", "{\"laps\":3}"), (r.LobbyId, r.GameServerData));
			return new SetGameServerInstanceDataResult();
		});
	}

	[Fact]
	public void SetGameServerInstanceState()
	{
		Run(new PVUEActionsServerSetGameServerInstanceState { lobbyID = S("L1"), state = GameInstanceState.Closed }, "Server/SetGameServerInstanceState", (SetGameServerInstanceStateRequest r) =>
		{
			Assert.Equal(("L1", GameInstanceState.Closed), (r.LobbyId, r.State));
			return new SetGameServerInstanceStateResult();
		});
	}

	[Fact]
	public void SetGameServerInstanceTags()
	{
		// Tag keys and values come as two parallel arrays paired by position, so map goes with
		// city and mode with race; the dictionary check fixes that pairing.
		Run(new PVUEActionsServerSetGameServerInstanceTags { lobbyID = S("L1"), Tags_Keys = A("map", "mode"), Tags_Values = A("city", "race") }, "Server/SetGameServerInstanceTags", (SetGameServerInstanceTagsRequest r) =>
		{
			Assert.Equal("L1", r.LobbyId);
			Assert.Equal(new Dictionary<string, string> { ["map"] = "city", ["mode"] = "race" }, r.Tags);
			return new SetGameServerInstanceTagsResult();
		});
	}

	[Fact]
	public void SubtractCharacterVirtualCurrency()
	{
		var action = new PVUEActionsServerSubtractCharacterVirtualCurrency { playfabID = S("P1"), characterID = S("C1"), virtualCurrency = S("GC"), amount = I(5) };
		Run(action, "Server/SubtractCharacterVirtualCurrency", (SubtractCharacterVirtualCurrencyRequest r) =>
		{
			Assert.Equal(("P1", "C1", "GC", 5), (r.PlayFabId, r.CharacterId, r.VirtualCurrency, r.Amount));
			return new SubtractCharacterVirtualCurrencyResult { VirtualCurrency = "GC", Balance = 95 };
		});
		// After the call the action must hold the result's currency code and balance in its output
		// variables.
		Assert.Equal(("GC", 95), (action.virtualCurrencyResponse.Value, action.balance.Value));
	}

	[Fact]
	public void SubtractUserVirtualCurrency()
	{
		var action = new PVUEActionsServerSubtractUserVirtualCurrency { playfabID = S("P1"), virtualCurrency = S("GC"), amount = I(5) };
		Run(action, "Server/SubtractUserVirtualCurrency", (SubtractUserVirtualCurrencyRequest r) =>
		{
			Assert.Equal(("P1", "GC", 5), (r.PlayFabId, r.VirtualCurrency, r.Amount));
			// Each of the four result fields has its own output variable on the action, all
			// checked after the call.
			return new SubtractUserVirtualCurrencyResult { PlayFabId = "P1", VirtualCurrency = "GC", BalanceChange = -5, Balance = 95 };
		});
		Assert.Equal(("P1", "GC", -5, 95), (action.playfabIDResponse.Value, action.virtualCurrencyModified.Value, action.balanceChange.Value, action.balance.Value));
	}

	[Fact]
	public void UnlockContainerInstance()
	{
		// The granted item is kept so the test can prove the action outputs this same instance,
		// wrapped, rather than an equal copy.
		var item = new ItemInstance();
		var action = new PVUEActionsServerUnlockContainerInstance { playfabID = S("P1"), containerItemInstanceID = S("box"), characterID = S("C1"), keyItemInstanceID = S("key"), catalogVersion = S("v1") };
		Run(action, "Server/UnlockContainerInstance", (UnlockContainerInstanceRequest r) =>
		{
			Assert.Equal(("P1", "box", "C1", "key", "v1"), (r.PlayFabId, r.ContainerItemInstanceId, r.CharacterId, r.KeyItemInstanceId, r.CatalogVersion));
			return new UnlockContainerInstanceResult { UnlockedItemInstanceId = "box", UnlockedWithItemInstanceId = "key", GrantedItems = new List<ItemInstance> { item }, VirtualCurrency = new Dictionary<string, uint> { ["GC"] = 15 } };
		});
		Assert.Equal(("box", "key"), (action.unlockedItemInstanceID.Value, action.unlockedWithItemInstanceID.Value));
		// grantedItems must hold exactly one element, and unwrapping it must give back the
		// original object.
		Assert.Same(item, Unwrap<ItemInstance>(Assert.Single(action.grantedItems.Values)));
		// The result's currency map is expected to be split into parallel key and value arrays,
		// here the single entry GC with 15.
		Assert.Equal(new[] { "GC" }, action.VirtualCurrency_Keys.Values);
		Assert.Equal(new object[] { 15 }, action.VirtualCurrency_Values.Values);
	}

	[Fact]
	public void UpdateBans()
	{
		var update = new UpdateBanRequest();
		var ban = new BanInfo();
		// The ban update is wrapped before the action gets it; the handler then checks that the
		// request holds the unwrapped original.
		var action = new PVUEActionsServerUpdateBans { bans = A(new[] { Wrap<W.UpdateBanRequest>(update) }) };
		Run(action, "Server/UpdateBans", (UpdateBansRequest r) =>
		{
			Assert.Same(update, Assert.Single(r.Bans));
			return new UpdateBansResult { BanData = new List<BanInfo> { ban } };
		});
		// Ban data from the result comes back wrapped the same way, one element per ban.
		Assert.Same(ban, Unwrap<BanInfo>(Assert.Single(action.banData.Values)));
	}

	[Fact]
	public void UpdateCharacterData()
	{
		var action = new PVUEActionsServerUpdateCharacterData { playfabID = S("P1"), characterID = S("C1"), Data_Keys = A("paint"), Data_Values = A("red"), KeysToRemove = A("old"), permission = UserDataPermission.Public };
		// The test expects Reset to put permission back to Private, so the request carries Private
		// although Public was set above; because the handler still checks ids, data and removal
		// keys, Reset must also leave those inputs in place.
		action.Reset();
		Run(action, "Server/UpdateCharacterData", CharacterData(UserDataPermission.Private));
		Assert.Equal(4, action.dataVersion.Value);
	}

	[Fact]
	public void UpdateCharacterInternalData()
	{
		var action = new PVUEActionsServerUpdateCharacterInternalData { playfabID = S("P1"), characterID = S("C1"), Data_Keys = A("paint"), Data_Values = A("red"), KeysToRemove = A("old"), permission = UserDataPermission.Public };
		// Without a Reset the Public permission set on the action is expected to reach the request
		// unchanged.
		Run(action, "Server/UpdateCharacterInternalData", CharacterData(UserDataPermission.Public));
		Assert.Equal(4, action.dataVersion.Value);
	}

	[Fact]
	public void UpdateCharacterReadOnlyData()
	{
		var action = new PVUEActionsServerUpdateCharacterReadOnlyData { playfabID = S("P1"), characterID = S("C1"), Data_Keys = A("paint"), Data_Values = A("red"), KeysToRemove = A("old"), permission = UserDataPermission.Public };
		Run(action, "Server/UpdateCharacterReadOnlyData", CharacterData(UserDataPermission.Public));
		Assert.Equal(4, action.dataVersion.Value);
	}

	[Fact]
	public void UpdateCharacterStatistics()
	{
		// Statistic names and integer values are paired by position into the request dictionary,
		// here laps = 12.
		Run(new PVUEActionsServerUpdateCharacterStatistics { playfabID = S("P1"), characterID = S("C1"), CharacterStatistics_Keys = A("laps"), CharacterStatistics_Value = A(12) }, "Server/UpdateCharacterStatistics", (UpdateCharacterStatisticsRequest r) =>
		{
			Assert.Equal(("P1", "C1"), (r.PlayFabId, r.CharacterId));
			Assert.Equal(new Dictionary<string, int> { ["laps"] = 12 }, r.CharacterStatistics);
			return new UpdateCharacterStatisticsResult();
		});
	}

	[Fact]
	public void UpdatePlayerStatistics()
	{
		var update = new StatisticUpdate();
		// As with bans, a wrapped statistic update must reach the request as the same instance.
		Run(new PVUEActionsServerUpdatePlayerStatistics { playfabID = S("P1"), statistics = A(new[] { Wrap<W.StatisticUpdate>(update) }) }, "Server/UpdatePlayerStatistics", (UpdatePlayerStatisticsRequest r) =>
		{
			Assert.Equal("P1", r.PlayFabId);
			Assert.Same(update, Assert.Single(r.Statistics));
			return new UpdatePlayerStatisticsResult();
		});
	}

	[Fact]
	public void UpdateUserData()
	{
		// These tests take the action back from Run and read its dataVersion output; this action
		// names its permission input Permission with a capital P.
		var action = Run(new PVUEActionsServerUpdateUserData { playfabID = S("P1"), Data_Keys = A("garage"), Data_Values = A("3 cars"), KeysToRemove = A("old"), Permission = UserDataPermission.Public }, "Server/UpdateUserData", UserData(UserDataPermission.Public));
		Assert.Equal(4, action.dataVersion.Value);
	}

	[Fact]
	public void UpdateUserInternalData()
	{
		// Internal-data actions have no permission input and reuse the permission-free handler.
		var action = Run(new PVUEActionsServerUpdateUserInternalData { playfabID = S("P1"), Data_Keys = A("garage"), Data_Values = A("3 cars"), KeysToRemove = A("old") }, "Server/UpdateUserInternalData", InternalData());
		Assert.Equal(4, action.dataVersion.Value);
	}

	[Fact]
	public void UpdateUserPublisherData()
	{
		// Publisher data is sent in the same request shape as user data, so the shared UserData
		// handler applies.
		var action = Run(new PVUEActionsServerUpdateUserPublisherData { playfabID = S("P1"), Data_Keys = A("garage"), Data_Values = A("3 cars"), KeysToRemove = A("old"), permission = UserDataPermission.Public }, "Server/UpdateUserPublisherData", UserData(UserDataPermission.Public));
		Assert.Equal(4, action.dataVersion.Value);
	}

	[Fact]
	public void UpdateUserPublisherInternalData()
	{
		var action = Run(new PVUEActionsServerUpdateUserPublisherInternalData { playfabID = S("P1"), Data_Keys = A("garage"), Data_Values = A("3 cars"), KeysToRemove = A("old") }, "Server/UpdateUserPublisherInternalData", InternalData());
		Assert.Equal(4, action.dataVersion.Value);
	}

	[Fact]
	public void UpdateUserPublisherReadOnlyData()
	{
		var action = Run(new PVUEActionsServerUpdateUserPublisherReadOnlyData { playfabID = S("P1"), Data_Keys = A("garage"), Data_Values = A("3 cars"), KeysToRemove = A("old"), permission = UserDataPermission.Public }, "Server/UpdateUserPublisherReadOnlyData", UserData(UserDataPermission.Public));
		Assert.Equal(4, action.dataVersion.Value);
	}

	[Fact]
	public void UpdateUserReadOnlyData()
	{
		var action = Run(new PVUEActionsServerUpdateUserReadOnlyData { playfabID = S("P1"), Data_Keys = A("garage"), Data_Values = A("3 cars"), KeysToRemove = A("old"), permission = UserDataPermission.Public }, "Server/UpdateUserReadOnlyData", UserData(UserDataPermission.Public));
		Assert.Equal(4, action.dataVersion.Value);
	}

	[Fact]
	public void WriteCharacterEvent()
	{
		var body = new PlayFab.Json.JsonObject { ["lap"] = 3 };
		// The body value is a JSON object inside a WeltaLin wrapper; the handler checks that the
		// request body holds the original object under the result key.
		var action = new PVUEActionsServerWriteCharacterEvent { playfabID = S("P1"), characterID = S("C1"), eventName = S("race_won"), timeStamp = S(Stamp.ToString()), Body_Keys = A("result"), Body_Values = A(new[] { Wrap<WeltaLin.JsonObject>(body) }) };
		Run(action, "Server/WriteCharacterEvent", (WriteServerCharacterEventRequest r) =>
		{
			// Timestamp is nullable, so the expected Stamp is cast to DateTime? to make the tuple
			// types match.
			Assert.Equal(("P1", "C1", "race_won", (DateTime?)Stamp), (r.PlayFabId, r.CharacterId, r.EventName, r.Timestamp));
			Assert.Same(body, r.Body["result"]);
			return new WriteServerCharacterEventResult { EventId = "E1" };
		});
		Assert.Equal("E1", action.eventID.Value);
	}

	[Fact]
	public void WritePlayerEvent()
	{
		// An empty timeStamp string is expected to leave Timestamp null rather than be parsed.
		var action = new PVUEActionsServerWritePlayerEvent { playfabID = S("P1"), eventName = S("car_bought"), timeStamp = S(""), Body_Keys = A("car"), Body_Values = A("Viper") };
		Run(action, "Server/WritePlayerEvent", (WriteServerPlayerEventRequest r) =>
		{
			Assert.Equal(("P1", "car_bought", (DateTime?)null), (r.PlayFabId, r.EventName, r.Timestamp));
			// Plain string body values pass through as objects keyed by their names.
			Assert.Equal(new Dictionary<string, object> { ["car"] = "Viper" }, r.Body);
			return new WriteServerPlayerEventResult { EventId = "E2" };
		});
		Assert.Equal("E2", action.eventID.Value);
	}

	[Fact]
	public void WriteTitleEvent()
	{
		// Title events have no player or character id, so only the name, timestamp and body are
		// checked.
		var action = new PVUEActionsServerWriteTitleEvent { eventName = S("season_start"), timeStamp = S(Stamp.ToString()), Body_Keys = A("season"), Body_Values = A(3) };
		Run(action, "Server/WriteTitleEvent", (WriteTitleEventRequest r) =>
		{
			Assert.Equal(("season_start", (DateTime?)Stamp), (r.EventName, r.Timestamp));
			Assert.Equal(new Dictionary<string, object> { ["season"] = 3 }, r.Body);
			return new WriteTitleEventResult { EventId = "E3" };
		});
		Assert.Equal("E3", action.eventID.Value);
	}
}
