/*
 * Writes a custom character event to PlayStream through the PlayFab server API. The event body is
 * built from two parallel FSM arrays: keys come from Body_Keys and values from Body_Values, whose
 * WeltaLin.JsonObject wrappers are unpacked into PlayFab JSON objects and paired with keys by
 * index. An empty timeStamp sends no timestamp; otherwise its text is parsed into a DateTime
 * first. On success the returned event ID is stored and the action finishes; on failure the error
 * text is stored and errorEvent is sent.
 */
using WeltaLin.ServerModels;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[TooltipAttribute("Writes a character-based event into PlayStream.")]
	public class PVUEActionsServerWriteCharacterEvent : FsmStateAction
	{
		[ActionSectionAttribute("Request Properties")]
		[RequiredField]
		[TooltipAttribute("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;

		[RequiredField]
		[TooltipAttribute("Unique PlayFab assigned ID for a specific character owned by a user.")]
		public FsmString characterID;

		[RequiredField]
		[TooltipAttribute("The name of this event. This field is alphanumeric and at most 64 characters long. It is internally namespaced down onto the calling title. Best practices are to name in subject_verb_object format (player_logged_in).")]
		public FsmString eventName;

		/// <summary>
		/// Parsed with Convert.ToDateTime under the current culture; text it cannot parse throws
		/// before any request is sent.
		/// </summary>
		[TooltipAttribute("The time (in UTC) associated with this event. If omitted, a timestamp of now in UTC will be applied.")]
		public FsmString timeStamp;

		/// <summary>
		/// Paired by index with Body_Values; keys must be distinct and non-null strings, since
		/// Dictionary.Add throws on a duplicate or null key, and a non-string entry becomes null
		/// through the as cast.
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
			// Body_Values must hold JsonObject wrappers from WeltaLin. Any other type makes this
			// cast throw.
			WeltaLin.JsonObject[] jsonValues = Body_Values.Values.Cast<WeltaLin.JsonObject>().ToArray();
			// One unwrapped JSON object per Body_Values element, in the same order.
			var bodyValues = new PlayFab.Json.JsonObject[jsonValues.Length];
			for( int i = 0;i < bodyValues.Length ;i++)
			{
				bodyValues[i] = jsonValues[i].jsonObject;
			}

			// The loop is driven by Body_Keys, so Body_Values needs at least as many entries: with
			// 3 keys and 2 values the third lookup throws, with 2 keys and 3 values the third
			// value is dropped.
			for(int i = 0; i < Body_Keys.Values.Length; i++)
			{
				eventBody.Add(Body_Keys.Values[i] as string, bodyValues[i]);
			}

			// Timestamp stays null when timeStamp is null or empty.
			WriteServerCharacterEventRequest request = new WriteServerCharacterEventRequest { PlayFabId = playfabID.Value, CharacterId = characterID.Value, EventName = eventName.Value, Timestamp = string.IsNullOrEmpty(timeStamp.Value) ? (DateTime?)null : Convert.ToDateTime(timeStamp.Value), Body = eventBody };

			PlayFabServerAPI.WriteCharacterEvent(request, result =>
				{
					// The only response value kept.
					eventID.Value = result.EventId;

					if(log) // Debug Info
					{
						Debug.Log("PVUELog - Writing Character Event was successful (Server)!");
					}

					Finish();
				},
				errorCall =>
				{
					Debug.Log("PVUELog - There was an error Writing Character Event (Server)! The error is: \'" + errorCall.Error + "\'!");
					error.Value = errorCall.Error.ToString();
					Fsm.Event(errorEvent);
				});
		}
	}
}
