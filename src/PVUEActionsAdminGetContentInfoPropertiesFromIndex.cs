/*
 * Copies the same fields as the single-object ContentInfo action, but picks the ContentInfo from
 * an array by index. It also stores the picked wrapper in an object variable for later actions.
 */
using System;
using UnityEngine;
using PlayFab;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
[Tooltip("Retrieves the Content Info properties using given index.")]
public class PVUEActionsAdminGetContentInfoPropertiesFromIndex :FsmStateAction
{
		[ActionSection("Request Properties")]

		[RequiredField]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(ContentInfo), "", 0, 0, 65536)]
		[Tooltip("Array of Content Info.")]
		public FsmArray contents;
		
		[Tooltip("The index of the item requested from the Game Mode Info.")]
		public FsmInt index;

		[ActionSection("Response Properties")]
			
		[Tooltip("Key of the content. (Read Only)")]
		public FsmString key;

		[Tooltip("Size of the content in bytes. (Read Only)")]
		public FsmInt size;

		[Tooltip("Last modified time. (Read Only)")]
		public FsmString lastModified;

		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(ContentInfo))]
		[Tooltip("Store the current Content Info. Only the current index is stored in this array.")]
		public FsmObject storeContentInfo;
		
		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;


		public override void OnEnter ()
		{
			// The index must lie in 0..Length-1 or the indexing throws. An element that is not a
			// ContentInfo gives null and fails on the next line.
			ContentInfo contentInfo = contents.Values [index.Value] as ContentInfo;
			PlayFab.AdminModels.ContentInfo contentInfoResult = contentInfo.contentInfo;

			key.Value = contentInfoResult.Key;
			// Size goes from the unsigned byte count to int; for example, 2048 stays 2048, but
			// values over int.MaxValue throw.
			size.Value = Convert.ToInt32 (contentInfoResult.Size);
			lastModified.Value = contentInfoResult.LastModified.ToString ();

			// Stores a reference to the chosen wrapper, not a copy of its fields.
			storeContentInfo.Value = contentInfo;
			
			Finish ();
		}

}

}
