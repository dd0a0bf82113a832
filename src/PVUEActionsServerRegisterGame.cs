/*
 * Registers a new Game Server Instance with PlayFab matchmaking. On entry the parallel key and
 * value arrays are merged into a dictionary of tags. Host, port, build, region enum, game mode and
 * tags then go out in one asynchronous request. Success optionally logs and finishes; failure
 * logs, stores the error code name and fires errorEvent.
 */
using System.Collections.Generic;
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab;
using PlayFab.ServerModels;
using WeltaLin.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory ("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Inform the matchmaker that a new Game Server Instance is added.")]
	public class PVUEActionsServerRegisterGame : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("IP address of the Game Server Instance.")]
		public FsmString serverHost;
		[RequiredField]
		[Tooltip("Port number for communication with the Game Server Instance.")]
		public FsmString serverPort;
		[RequiredField]
		[Tooltip("Unique identifier of the build running on the Game Server Instance.")]
		public FsmString build;
		/// <summary>
		/// An SDK Region enum value set in the inspector and passed to the request unchanged, not
		/// an FSM variable.
		/// </summary>
		[RequiredField]
		[Tooltip("Unique identifier of the build running on the Game Server Instance.")]
		public Region region;
		[RequiredField]
		[Tooltip("Unique identifier of the build running on the Game Server Instance.")]
		public FsmString gameMode;
		[Tooltip ("Tags for the Game Server Instance. Key (String) of Key-Value Pair.(Read Only)")]
		[ArrayEditor(VariableType.String)]
		public FsmArray Tags_Keys;
		[Tooltip("Tags for the Game Server Instance. Value (String) of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.String)]
		public FsmArray Tags_Values;
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{		
			Dictionary <string, string> keypair = new Dictionary<string, string>();	
			List <string> tempKeys = new List<string>();
			List <string> tempValues = new List<string>();	

			// Tags_Keys sets the count and Tags_Values is read at the same index, so the value
			// array must be at least as long. Extra values are ignored, and each entry is cast to
			// string.
			for(int i = 0; i < Tags_Keys.Values.Length; ++i)
			{
				tempKeys.Add ((string)Tags_Keys.Values[i]);
				tempValues.Add ((string)Tags_Values.Values[i]);
			}

			for (int i = 0; i < tempKeys.Count; ++i)
			{
				// Dictionary.Add throws on a repeated or null key, before any request is sent.
				// Keys [mode, map] with values [ctf, small] give {mode: ctf, map: small}.
				keypair.Add(tempKeys[i], tempValues[i]);
			}

			RegisterGameRequest request = new RegisterGameRequest{ServerHost = serverHost.Value, 
				ServerPort = serverPort.Value, Build = build.Value, Region = region, GameMode = gameMode.Value, Tags = keypair};
			PlayFabServerAPI.RegisterGame(request,(result) => 
			{
				if (log) 
				{
					Debug.Log ("PVUELog - Registering Game was successful (Server)!");
				}
				Finish();
			},(errorCall) => 
			{
				Debug.Log ("PVUELog - There was an error Registering Game (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				Fsm.Event (errorEvent);
			});
		}
	}
}
