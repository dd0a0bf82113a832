/*
 * Lists the title's content files whose keys start with prefix, through the PlayFab Admin API, and
 * exposes the count, total size and per-file details as FSM variables. The asynchronous success
 * callback wraps each returned content entry in a new WeltaLin ContentInfo ScriptableObject,
 * replaces the contents array with these wrappers, then finishes. The failure callback stores the
 * error text and fires errorEvent.
 */
using PlayFab;
using PlayFab.AdminModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("List all contents of the title and get statistics such as size.")]
	public class PVUEActionsAdminGetContentList : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("Limits the response to keys that begin with the specified prefix. You can use prefixes to list contents under a folder, or for a specified version, etc.")]
		public FsmString prefix;

		[ActionSection("Response Properties")]

		[Tooltip("Number of content items returned. We currently have a maximum of 1000 items limit.")]
		public FsmInt itemCount;

		[Tooltip("The total size of listed contents in bytes.")]
		public FsmInt totalSize;

		[UIHint(UIHint.Variable)]
		[Tooltip("List of content items.")]
		[ArrayEditor(typeof(WeltaLin.AdminModels.ContentInfo), "", 0, 0, 65536)]
		public FsmArray contents;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			GetContentListRequest request = new GetContentListRequest()
			{
				//RequestProperties
				Prefix = prefix.Value
			};

			PlayFabAdminAPI.GetContentList(request, (result) =>

			{
				//ResponseProperties
				itemCount.Value = result.ItemCount;
				// Convert.ToInt32 throws OverflowException when the size exceeds Int32.MaxValue
				// (2,147,483,647); for example, 3,000,000,000 bytes of content would throw. In
				// that case contents is not updated and Finish is not reached.
				totalSize.Value = System.Convert.ToInt32(result.TotalSize);

				// One wrapper per returned entry. If no keys match the prefix, the array becomes
				// empty.
				WeltaLin.AdminModels.ContentInfo[] contentInfos = new WeltaLin.AdminModels.ContentInfo[result.Contents.Count];

				for (int i = 0; i < result.Contents.Count; i++)
				{
					contentInfos[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.ContentInfo>();
					contentInfos[i].contentInfo = result.Contents[i];
				}

				contents.Values = contentInfos;

				if (log) { Debug.Log("PVUELog - Getting Content List was successful!"); }

				base.Finish();

			},
				(errorCall) =>
				{
					Debug.Log("PVUELog - There was an error Getting Content List! The error is: '" + errorCall.Error + "'!");

					//MiscellaneousProperties
					error.Value = errorCall.Error.ToString();

					Fsm.Event(errorEvent);
				});

		}

	}
}
