/*
 * Unwraps a single ContentInfo object variable and copies its key, size and last-modified time
 * into FSM outputs.
 */
using System;
using UnityEngine;
using PlayFab;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Content Info properties.")]
	public class PVUEActionsAdminGetContentInfoProperties :FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(ContentInfo))]
		[Tooltip("The Content Info. (NOTE: Should only be a stored Game Mode Info; will only use the first index)")]
		public FsmObject content;

		[ActionSection("Response Properties")]
			
		[Tooltip("Key of the content. (Read Only)")]
		public FsmString key;

		[Tooltip("Size of the content in bytes. (Read Only)")]
		public FsmInt size;

		[Tooltip("Last modified time. (Read Only)")]
		public FsmString lastModified;
		
		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;


		public override void OnEnter()
		{
			// The variable must hold a ContentInfo; anything else makes the cast return null and
			// the next line throw.
			ContentInfo contentInfo = content.Value as ContentInfo;
			PlayFab.AdminModels.ContentInfo contentInfoResult = contentInfo.contentInfo;

			key.Value = contentInfoResult.Key;
			// Size is narrowed to int for the FsmInt, so content larger than int.MaxValue bytes
			// makes Convert.ToInt32 throw OverflowException.
			size.Value = Convert.ToInt32 (contentInfoResult.Size);
			// LastModified is written with the default DateTime.ToString, so the text format
			// depends on the current culture.
			lastModified.Value = contentInfoResult.LastModified.ToString ();
			
			Finish ();
		}
	}
}
