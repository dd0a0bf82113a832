/*
 * Deletes one title content file, named by key, through the PlayFab Admin API. The request is sent
 * asynchronously. Success finishes the action and logs only when log is set. Failure always logs,
 * stores the error text in error and fires errorEvent.
 */
using PlayFab;
using PlayFab.AdminModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Delete a content file from the title.")]
	public class PVUEActionsAdminDeleteContent : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("Key of the content item to upload, usually formatted as a path, e.g. images/a.png.")]
		public FsmString key;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			DeleteContentRequest request = new DeleteContentRequest()
			{
				//RequestProperties
				Key = key.Value
			};

			PlayFabAdminAPI.DeleteContent(request, (result) =>

			{
				if (log) { Debug.Log("PVUELog - Deleting Content was successful!"); }

				// Nothing in the result is read; success is signalled only by finishing.
				base.Finish();

			},
				(errorCall) =>
				{
					Debug.Log("PVUELog - There was an error Deleting Content! The error is: '" + errorCall.Error + "'!");

					//MiscellaneousProperties
					error.Value = errorCall.Error.ToString();

					// The state is not finished here, so control moves on through errorEvent.
					Fsm.Event(errorEvent);
				});

		}

	}
}
