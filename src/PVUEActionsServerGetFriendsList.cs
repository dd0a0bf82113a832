/*
 * Gets a player's friends from PlayFab on the server side and returns them to the FSM as an array
 * of wrapper objects. The player ID and the two include flags are read once, when the state is
 * entered, and sent in a single asynchronous request. Success wraps each returned friend, stores
 * the array, optionally logs and finishes. Failure logs, records the error code name and fires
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
	[Tooltip("Retrieves the current friends for the user with PlayFabId, constrained to users who have PlayFab accounts. Friends from linked accounts (Facebook, Steam) are also included. You may optionally exclude some linked services' friends.")]
	public class PVUEActionsServerGetFriendsList : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("PlayFab identifier of the player whose friend list to get.")]
		public FsmString playfabID;
		/// <summary>
		/// Sent as given, so its value at entry decides whether Steam friends are part of the
		/// result.
		/// </summary>
		[Tooltip("Indicates whether Steam service friends should be included in the response. Default is true.")]
		public FsmBool includeSteamFriends;
		[Tooltip("Indicates whether Facebook friends should be included in the response. Default is true.")]
		public FsmBool includeFacebookFriends;
		[ActionSection("Response Properties")]
		[Tooltip ("Array of friends found. (Read Only)")]
		[ArrayEditor(typeof(WeltaLin.ServerModels.FriendInfo))]
		public FsmArray friends;
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			// Input values are copied into the request here, so later changes to the FSM variables
			// do not affect this call.
			GetFriendsListRequest request = new GetFriendsListRequest{PlayFabId = playfabID.Value, 
				IncludeSteamFriends = includeSteamFriends.Value, IncludeFacebookFriends = includeFacebookFriends.Value};
			PlayFabServerAPI.GetFriendsList (request, (result) => 
			{
				// One wrapper is made per friend: four friends yield four new ScriptableObjects,
				// and an empty list yields an empty array.
				WeltaLin.ServerModels.FriendInfo[] temporaryCachedList = new WeltaLin.ServerModels.FriendInfo[result.Friends.Count];
				for (int i = 0; i < result.Friends.Count; i++)
				{
					temporaryCachedList[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.FriendInfo>();
					temporaryCachedList [i].friendInfo = result.Friends [i];
				}
				friends.Values = temporaryCachedList;

				if (log) 
				{
					Debug.Log ("PVUELog - Getting Friends List was successful (Server)!");
				}
				Finish();
			},(errorCall) => 
			{
				Debug.Log ("PVUELog - There was an error Getting Friends List (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				Fsm.Event (errorEvent);
			});
		}
	}
}
