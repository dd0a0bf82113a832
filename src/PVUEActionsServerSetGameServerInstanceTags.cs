/*
 * Sends custom tags for one Game Server Instance. On entry the parallel key and value arrays are
 * merged into a dictionary and sent with the lobby ID in one asynchronous request. On success the
 * action optionally logs and finishes. On failure it logs, stores the error code name and fires
 * errorEvent.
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
	[Tooltip("Set custom tags for the specified Game Server Instance.")]
	public class PVUEActionsServerSetGameServerInstanceTags : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique identifier of the Game Server Instance to be updated.")]
		public FsmString lobbyID;
		[RequiredField]
		[Tooltip("Tags to set for the specified Game Server Instance. Note that this is the complete list of tags to be associated with the Game Server Instance. Key (String) of Key-Value Pair.(Read Only)")]
		[ArrayEditor(VariableType.String)]
		public FsmArray Tags_Keys;
		[RequiredField]
		[Tooltip("Tags to set for the specified Game Server Instance. Note that this is the complete list of tags to be associated with the Game Server Instance.Value (String) of Key-Value Pair. (Read Only)")]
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

			// The key array's length drives the loop and the value array is read at the same
			// index, so it needs at least as many entries. Each element is cast to string, and
			// empty arrays send an empty tag set.
			for(int i = 0; i < Tags_Keys.Values.Length; ++i)
			{
				tempKeys.Add ((string)Tags_Keys.Values[i]);
				tempValues.Add ((string)Tags_Values.Values[i]);
			}

			for (int i = 0; i < tempKeys.Count; ++i)
			{
				// A repeated or null key makes Dictionary.Add throw here, before the request goes
				// out. Keys [mode, size] with values [duel, 2] become {mode: duel, size: 2}.
				keypair.Add(tempKeys[i], tempValues[i]);
			}

			SetGameServerInstanceTagsRequest request = new SetGameServerInstanceTagsRequest{LobbyId = lobbyID.Value, Tags = keypair};
			PlayFabServerAPI.SetGameServerInstanceTags(request,(result) => 
			{
				if (log) 
				{
					Debug.Log ("PVUELog - Setting Game Server Instance Tags was successful (Server)!");
				}
				Finish();
			},(errorCall) => 
			{
				Debug.Log ("PVUELog - There was an error Setting Game Server Instance Tags (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				Fsm.Event (errorEvent);
			});
		}
	}
}
