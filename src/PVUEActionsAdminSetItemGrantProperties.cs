/*
 * Builds PlayFab ItemGrant records from inspector-defined entries and stores them in
 * itemGrantResults, wrapped in WeltaLin ItemGrant ScriptableObjects, without calling any PlayFab
 * API. OnEnter turns each ItemGrants entry into one record. It pairs Data_Keys with Data_Values by
 * index into a dictionary, copies KeysToRemove into a list, then finishes in the same frame.
 */
using System;
using System.Collections.Generic;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Sets the Item Consumable Info properties and stores it.")]
	public class PVUEActionsAdminSetItemGrantProperties : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		public ItemGrants[] itemGrants;

		[ActionSection("Response Properties")]

		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(WeltaLin.AdminModels.ItemGrant), "", 0, 0, 65536)]
		[Tooltip("Array of items granted to users.")]
		public FsmArray itemGrantResults;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			// One output record per entry, in the same order. An empty itemGrants array yields an
			// empty result.
			WeltaLin.AdminModels.ItemGrant[] itemGrant = new WeltaLin.AdminModels.ItemGrant[itemGrants.Length];

			for (int i = 0; i < itemGrants.Length; i++)
			{
				// Fresh collections are made for each entry, so records never share a dictionary
				// or list.
				Dictionary<string, string> data = new Dictionary<string, string>();
				List<string> keys = new List<string>();

				for (int r = 0; r < itemGrants[i].Data_Keys.Length; r++)
				{
					// Pairs keys and values by index: keys ["level","color"] with values
					// ["3","red"] give {level:"3", color:"red"}. Data_Values needs at least as
					// many entries as Data_Keys, or indexing throws. Extra values are ignored, and
					// a repeated key makes Dictionary.Add throw ArgumentException.
					data.Add(itemGrants[i].Data_Keys[r].Value, itemGrants[i].Data_Values[r].Value);
				}

				for (int r = 0; r < itemGrants[i].KeysToRemove.Length; r++)
				{
					keys.Add(itemGrants[i].KeysToRemove[r].Value);
				}

				//RequestProperties
				itemGrant[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.AdminModels.ItemGrant>();
				itemGrant[i].itemGrant = new PlayFab.AdminModels.ItemGrant();
				itemGrant[i].itemGrant.PlayFabId = itemGrants[i].playfabID.Value;
				itemGrant[i].itemGrant.ItemId = itemGrants[i].itemID.Value;
				itemGrant[i].itemGrant.Annotation = itemGrants[i].annotation.Value;
				itemGrant[i].itemGrant.CharacterId = itemGrants[i].characterID.Value;
				itemGrant[i].itemGrant.Data = data;
				itemGrant[i].itemGrant.KeysToRemove = keys;
			}

			//ResponseProperties
			itemGrantResults.Values = itemGrant;

			// Finishes at once; nothing in this method sets error or fires errorEvent.
			Finish();
		}

		[Serializable]
		public class ItemGrants
		{
			[RequiredField]
			[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
			public FsmString playfabID;

			[RequiredField]
			[Tooltip("Unique identifier of the catalog item to be granted to the user.")]
			public FsmString itemID;

			[Tooltip("String detailing any additional information concerning this operation.")]
			public FsmString annotation;

			[Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
			public FsmString characterID;

			/// <summary>
			/// Each key's value comes from the Data_Values entry at the same index.
			/// </summary>
			[Tooltip("Array of itemIds to grant to the user. Key of Key-Value pair. (String)")]
			public FsmString[] Data_Keys;

			[Tooltip("Key-value pairs to be written to the custom data. Value of Key-Value pair. (String)")]
			public FsmString[] Data_Values;

			[Tooltip("Array of itemIds to grant to the user.")]
			public FsmString[] KeysToRemove;

		}

	}
}
