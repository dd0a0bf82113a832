/*
 * Removes one friend from a player's friend list through the PlayFab server API. Both IDs are read
 * when the state is entered and sent asynchronously. On success the action optionally logs and
 * finishes. On failure it logs, writes the error code name to error and fires errorEvent without
 * finishing.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab;
using PlayFab.ServerModels;
using WeltaLin.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory ("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Removes the specified friend from the the user's friend list.")]
	public class PVUEActionsServerRemoveFriend : FsmStateAction
	{
		/// <summary>
		/// playfabID is sent as PlayFabId, the account whose list is changed; friendPlayfabID is
		/// sent as FriendPlayFabId, the account removed from that list.
		/// </summary>
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("PlayFab identifier of the friend account which is to be removed.")]
		public FsmString playfabID;
		[RequiredField]
		[Tooltip("PlayFab identifier of the friend account which is to be removed.")]
		public FsmString friendPlayfabID;
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			RemoveFriendRequest request = new RemoveFriendRequest{PlayFabId = playfabID.Value, 
				FriendPlayFabId = friendPlayfabID.Value};
			PlayFabServerAPI.RemoveFriend(request,(result) => 
			{
				if (log) 
				{
					Debug.Log ("PVUELog - Removing Friend was successful (Server)!");
				}
				Finish();
			},(errorCall) => 
			{
				Debug.Log ("PVUELog - There was an error Removing Friend (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				Fsm.Event (errorEvent);
			});
		}
	}
}
