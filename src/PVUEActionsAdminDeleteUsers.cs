/*
 * Deletes a list of PlayFab users for a title through the Admin API when the PlayMaker state is
 * entered. The string array is copied into a list for the request. Success only logs and finishes,
 * while failure stores the error text and fires errorEvent.
 */
using UnityEngine;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;
using System.Linq;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// This PlayMaker Action allows developers to delete a user and all of its respective data.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Deletes the users for the provided game. Deletes custom data, all account linkages, and statistics.")]
	public class PVUEActionsAdminDeleteUsers : FsmStateAction
	{
		// Request Properties
		[ActionSection("Request Properties")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		[Tooltip("An array of unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmArray playfabIDs;
		[Tooltip("Unique identifier for the title, found in the Settings > Game Properties section of the PlayFab developer site when a title has been selected.")]
		public FsmString titleID;
		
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
			List<string> playerIds = new List<string>(playfabIDs.Values.Cast<string>());
			// The list built above uses Cast<string>, which throws InvalidCastException if any
			// element of playfabIDs is not a string, so no request is built in that case.
			DeleteUsersRequest request = new DeleteUsersRequest ();
			request.PlayFabIds = playerIds;
			request.TitleId = titleID.Value;
			
			// Make the actual PlayFab API call.
			PlayFabAdminAPI.DeleteUsers(request, result =>
			{
				// Nothing from the result is read; reaching this callback is the whole signal of
				// success.
				if (log) { Debug.Log("PVUELog - Deleting Users was successful!"); }
				Finish();
			}, errorCall => {
				// Logged regardless of the log flag, and Finish is not called on this path.
				Debug.Log("PVUELog - There was an error Deleting Users! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
				}
			);
		}	
	}
}
