/*
 * Removes one named tag from a player profile through the PlayFab Admin API when the state is
 * entered. Both fields are required and sent as given. Success only logs and calls Finish, while
 * failure stores the error text and fires errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// This PlayMaker Action allows developers to remove a player tag from a player profile.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Adds a given tag to a player profile. The tag's namespace is automatically generated based on the source of the tag.")]
	public class PVUEActionsAdminRemovePlayerTag : FsmStateAction
	{
		// Request Properties
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Get all tags with a given Namespace (optional) from a player profile.")]
		public FsmString playfabID;
		[RequiredField]
		[Tooltip("Optional namespace to filter results by.")]
		public FsmString tagName;
		
		// Miscellaneous Properties
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		// Initialize
		public override void OnEnter()
		{
			// Request Properties
			RemovePlayerTagRequest request = new RemovePlayerTagRequest ();
			request.PlayFabId = playfabID.Value;
			// Both values are copied as read, with no trimming or empty check in this code.
			request.TagName = tagName.Value;

			// Make the actual PlayFab API call.
			PlayFabAdminAPI.RemovePlayerTag(request, result =>
			{
				// Nothing in the result is read, so no output variable changes on success.
				if (log) { Debug.Log("PVUELog - Removing Player Tag was successful (Admin)!"); }
				Finish();
			}, errorCall => {
				// Logged regardless of the log flag; Finish is not called here.
				Debug.Log("PVUELog - There was an error Removing Player Tag (Admin)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
				}
			);
		}	
	}
}
