/*
 * A PlayMaker state action that posts a custom title event to PlayStream through the PlayFab
 * server API when its state is entered. OnEnter builds the event body from the index-paired
 * Body_Keys and Body_Values arrays and parses the optional timestamp string. It then sends the
 * request with the event name. The success callback stores the returned event ID in eventID and
 * finishes. The error callback logs, records the error code's name in error and fires errorEvent
 * without finishing.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using PlayFab;
using PlayFab.ServerModels;

using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Writes a title-based event into PlayStream.")]
	public class PVUEActionsServerWriteTitleEvent : FsmStateAction
	{
		[ActionSection ("Request Properties")]

		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		[RequiredField]
		public FsmString playfabID;

		[Tooltip("The name of this event. This field is alphanumeric and at most 64 characters long. It is internally namespaced down onto the calling title. Best practices are to name in subject_verb_object format (player_logged_in).")]
		[RequiredField]
		public FsmString eventName;

		[Tooltip("The time (in UTC) associated with this event. If omitted, a timestamp of now in UTC will be applied.")]
		public FsmString timeStamp;

		[ArrayEditor(VariableType.String)]
		[Tooltip("Arbitrary json values that represent the custom body of this event. Key (String) in Key-Value pair.")]
		public FsmArray Body_Keys; //Dictionary<string, string>

		[ArrayEditor(VariableType.Object)]
		[Tooltip("Arbitrary json values that represent the custom body of this event. Value (Object) in Key-Value pair.")]
		public FsmArray Body_Values; //Dictionary<string, object>

		[ActionSection ("Response Properties")]

		[Tooltip("The ID of the event as it was written to PlayStream. This is an alphanumeric GUID. (Read Only)")]
		public FsmString eventID;

		[ActionSection ("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			Dictionary<string, object> dict = new Dictionary<string, object>();
			// Body_Values entries go into the body as plain objects with no conversion.
			// Body_Values must have at least as many entries as Body_Keys, and each key must be
			// distinct and non-null, because Dictionary.Add throws on a duplicate or null key.
			for (int i = 0; i < Body_Keys.Values.Length; i++) {
				dict.Add (Body_Keys.Values [i] as string, Body_Values.Values [i]);
			}

			// A null or empty timeStamp leaves Timestamp null. Any other text is parsed by
			// Convert.ToDateTime with the current culture's rules and throws FormatException if it
			// cannot be read, so OnEnter fails before the request is sent.
			WriteTitleEventRequest request = new WriteTitleEventRequest {
				EventName = eventName.Value,
				Timestamp = string.IsNullOrEmpty (timeStamp.Value) ? (DateTime?)null : Convert.ToDateTime (timeStamp.Value),
				Body = dict,
			};
			PlayFabServerAPI.WriteTitleEvent (request,
				(result) => {
					// eventID is set only on success; after a failure it keeps its previous value.
					eventID.Value = result.EventId;

					if(log) {Debug.Log ("PVUELog - Writing Title Event was successful (Server)!");}
					Finish ();
				},
				(errorCall) => {
					Debug.Log ("PVUELog - There was an error Writing Title Event (Server)! The error is: '" + errorCall.Error + "'!");
					error.Value = errorCall.Error.ToString ();
					Fsm.Event (errorEvent);
				});
		}
	}
}
