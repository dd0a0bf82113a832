using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using HutongGames.PlayMaker;
using PlayFab;
using UnityEngine;
using Xunit;

// The engine's scene and PlayFab's Answer are global, as in Unity: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test on an empty engine, as a fresh run of the game.</summary>
public static class Helpers
{
	public static void NewRun()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Host.Reset();
		GlobalControl.Instance = null;
		PlayFabStandIn.Answer = null;
	}

	/// <summary>A fresh run of the garage on a new save folder: built, woken, started and one frame on.</summary>
	public static UIDynamics Garage(GameData gameData = null, int currentCarIndex = 0)
	{
		NewRun();
		Application.persistentDataPath = Directory.CreateTempSubdirectory("garage").FullName;
		gameData = gameData ?? GarageScene.NewGameData();
		gameData.currentCarIndex = currentCarIndex;
		UIDynamics ui = GarageScene.Build(gameData);
		ui.gameObject.SendMessage("Start");
		Host.RunFrame(1 / 60f);
		return ui;
	}

	public static void Click(System.Action handler)
	{
		handler();
		Host.RunFrame(1 / 60f);
	}

	public static T Add<T>(string objectName) where T : Component, new()
	{
		return new GameObject(objectName).AddComponent<T>();
	}

	public static FsmString S(string value) => new FsmString { Value = value };
	public static FsmInt I(int value) => new FsmInt { Value = value };
	public static FsmBool B(bool value) => new FsmBool { Value = value };
	public static FsmArray A(params object[] values) => new FsmArray { Values = values };
	public static FsmArray Strings(params string[] values) => new FsmArray { Values = values };
	public static FsmObject O(UnityEngine.Object value) => new FsmObject { Value = value };

	/// <summary>A WeltaLin wrapper around the given PlayFab record.</summary>
	public static W Wrap<W>(object record) where W : ScriptableObject, new()
	{
		W wrapper = ScriptableObject.CreateInstance<W>();
		Record(typeof(W)).SetValue(wrapper, record);
		return wrapper;
	}

	static PropertyInfo Record(Type wrapper) => wrapper.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Single();

	/// <summary>The PlayFab record inside a WeltaLin wrapper.</summary>
	public static M Unwrap<M>(object wrapper) => (M)Record(wrapper.GetType()).GetValue(wrapper);

	/// <summary>
	/// Runs an action as its FSM state does: the variables the editor would have made are made,
	/// the PlayFab service answers the one API call with answer(request), and OnEnter runs. Unless
	/// it is told to expect an error, it checks that the action finished and fired no event.
	/// </summary>
	public static T Run<T, TRequest>(T action, string api, Func<TRequest, object> answer, bool expectFinished = true) where T : FsmStateAction
	{
		int calls = 0;
		Enter(action, (name, request) =>
		{
			calls++;
			Assert.Equal(api, name);
			return answer((TRequest)request);
		});
		Assert.Equal(1, calls);
		if (expectFinished)
		{
			Assert.True(action.Finished);
			Assert.Null(action.Fsm.LastEvent);
		}
		return action;
	}

	/// <summary>Runs an action that makes no PlayFab call and checks that it finished.</summary>
	public static T Run<T>(T action) where T : FsmStateAction
	{
		Enter(action, (name, request) => throw new InvalidOperationException(name + " was not expected"));
		Assert.True(action.Finished);
		Assert.Null(action.Fsm.LastEvent);
		return action;
	}

	/// <summary>The error path: the service refuses the call, the action keeps the error text, fires errorEvent and does not finish.</summary>
	public static void RunRefused<T>(T action, string api) where T : FsmStateAction
	{
		FsmEvent errorEvent = new FsmEvent("error");
		action.GetType().GetField("errorEvent").SetValue(action, errorEvent);
		Run(action, api, (object request) => new PlayFabError { Error = PlayFabErrorCode.NotAuthorized, ErrorMessage = "refused" }, expectFinished: false);
		Assert.Equal("NotAuthorized", ((FsmString)action.GetType().GetField("error").GetValue(action)).Value);
		Assert.Same(errorEvent, action.Fsm.LastEvent);
		Assert.False(action.Finished);
	}

	static void Enter(FsmStateAction action, Func<string, object, object> answer)
	{
		NewRun();
		PlayFabStandIn.Answer = answer;
		foreach (FieldInfo field in action.GetType().GetFields())
			if (field.GetValue(action) == null && field.FieldType.Namespace == "HutongGames.PlayMaker" && field.FieldType != typeof(FsmEvent))
				field.SetValue(action, Activator.CreateInstance(field.FieldType));
		action.Fsm = new Fsm();
		action.OnEnter();
	}
}
