/*
 * Writes a custom player event to PlayStream through the PlayFab server API, sending the player
 * ID, event name, an optional timestamp and a body dictionary built from two parallel FSM arrays.
 * Unlike the character-event action, values from Body_Values go into the body as they are, with no
 * unwrapping. Success stores the returned event ID and finishes; failure stores the error text and
 * sends errorEvent.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[TooltipAttribute("Writes a player-based event into PlayStream.")]
	public class PVUEActionsServerWritePlayerEvent : FsmStateAction
	{
		[ActionSectionAttribute("Request Properties")]
		[RequiredField]
		[TooltipAttribute("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;

		[RequiredField]
		[TooltipAttribute("The name of this event. This field is alphanumeric and at most 64 characters long. It is internally namespaced down onto the calling title. Best practices are to name in subject_verb_object format (player_logged_in).")]
		public FsmString eventName;

		/// <summary>
		/// Parsed with Convert.ToDateTime under the current culture; text it cannot parse throws
		/// before the request is built.
		/// </summary>
		[TooltipAttribute("The time (in UTC) associated with this event. If omitted, a timestamp of now in UTC will be applied.")]
		public FsmString timeStamp;

		/// <summary>
		/// Paired by index with Body_Values; a duplicate key, or an entry that is not a string and
		/// so becomes null, makes Dictionary.Add throw.
		/// </summary>
		[TooltipAttribute("Arbitrary json values that represent the custom body of this event. Key (String) in Key-Value pair.")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray Body_Keys;

		[TooltipAttribute("Arbitrary json values that represent the custom body of this event. Value (Object) in Key-Value pair.")]
		[ArrayEditor(VariableType.Object, "", 0, 0, 65536)]
		public FsmArray Body_Values;

		[ActionSectionAttribute("Response Properties")]
		[TooltipAttribute("The ID of the event as it was written to PlayStream. This is an alphanumeric GUID. (Read Only)")]
		public FsmString eventID;

		[ActionSectionAttribute("Miscellaneous Properties")]
		[TooltipAttribute("Gets the error string fired.")]
		public FsmString error;

		[TooltipAttribute("Turn on the provide the debug info.")]
		public bool log;

		[TooltipAttribute("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
			
		public override void OnEnter()
		{
			Dictionary<string, object> eventBody = new Dictionary<string, object>();

			for(int i = 0; i < Body_Keys.Values.Length; i++)
			{
				// Keys drive the loop: with 2 keys and 3 values the third value is dropped, with 3
				// keys and 2 values the third lookup throws.
				eventBody.Add(Body_Keys.Values[i] as string, Body_Values.Values[i]);
			}

			// An empty or null timeStamp maps to a null Timestamp.
			WriteServerPlayerEventRequest request = new WriteServerPlayerEventRequest { PlayFabId = playfabID.Value, EventName = eventName.Value, Timestamp = string.IsNullOrEmpty(timeStamp.Value) ? (DateTime?)null : Convert.ToDateTime(timeStamp.Value), Body = eventBody};

			PlayFabServerAPI.WritePlayerEvent(request, result =>
				{
					// The only response value kept; it is written before Finish so a FINISHED
					// transition sees it.
					eventID.Value = result.EventId;

					if(log) // Debug Info
					{
						Debug.Log("PVUELog - Writing Player Event was successful (Server)!");
					}

					Finish();
				},
				errorCall =>
				{
					Debug.Log("PVUELog - There was an error Writing Player Event (Server)! The error is: \'" + errorCall.Error + "\'!");
					error.Value = errorCall.Error.ToString();
					Fsm.Event(errorEvent);
				});
		}
	}
}
