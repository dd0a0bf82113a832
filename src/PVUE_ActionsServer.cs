using System;
using System.Collections.Generic;
using System.Linq;
using HutongGames.PlayMaker;
using UnityEngine;
using PlayFab;
using PlayFab.ServerModels;
using WeltaLin.ServerModels;

namespace HutongGames.PlayMaker.Actions {
	#region START - Server Actions Classes
	/// <summary>
	/// Adds, updates, and removes data keys for a shared group object. If the permission is set to Public, all fields updated or added in this call will be readable by users not in the group. By default, data permissions are set to Private. Regardless of the permission setting, only members of the group can update the data.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Adds, updates, and removes data keys for a shared group object. If the permission is set to Public, all fields updated or added in this call will be readable by users not in the group. By default, data permissions are set to Private. Regardless of the permission setting, only members of the group can update the data.")]
	public class PVUEActionsServerUpdateSharedGroupData : FsmStateAction {

		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("Unique identifier for the shared group.")]
		public FsmString shareGroupID;

		[ArrayEditor(VariableType.String)]
		[Tooltip("Key-value pairs to be written to the custom data. Key (String) in Key-Value pair.")]
		public FsmArray Data_Keys;

		[ArrayEditor(VariableType.String)]
		[Tooltip("Key-value pairs to be written to the custom data. Value (String) in Key-Value pair.")]
		public FsmArray Data_Values;

		[ArrayEditor(VariableType.String)]
		[Tooltip("Optional list of Data-keys to remove from UserData. Some SDKs cannot insert null-values into Data due to language constraints. Use this to delete the keys directly.")]
		public FsmArray KeysToRemove;

		
		[Tooltip("Permission to be applied to all user data keys in this request.")]
		public PlayFab.ServerModels.UserDataPermission permission;
		
		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		#region Private variables and methods

		public override void OnEnter () {
			//Setup Data_Keys->Data_Values arrays
			Dictionary<string, string> data = new Dictionary<string, string>();
			// Keys and values are paired by index, so Data_Values needs at least as many entries
			// as Data_Keys or indexing throws; extra values are ignored. A repeated key makes
			// Dictionary.Add throw before any request is sent.
			for(int i=0; i < Data_Keys.Values.Length; i++)
				data.Add(Data_Keys.Values[i] as string, Data_Values.Values[i] as string);
			//Setup KeysToRemove
			List<string> keysToRemove = new List<string>();
			// Always sends a list, empty when no keys are to be removed.
			for(int i =0; i < KeysToRemove.Values.Length; i++)
				keysToRemove.Add(KeysToRemove.Values[i] as string);
			//Setup Request object
			UpdateSharedGroupDataRequest request = new UpdateSharedGroupDataRequest {
				//Required Properties
				SharedGroupId = shareGroupID.Value,
				//Optional Properties
				Data = data,
				KeysToRemove = keysToRemove,
				Permission = permission
			};

			// The call is asynchronous: OnEnter returns at once and the state stays active until
			// one of the callbacks runs.
			PlayFabServerAPI.UpdateSharedGroupData(request, delegate(UpdateSharedGroupDataResult result){ //Success Callback
				if(log) //Debug - log success
					Debug.Log("PVUELog - Updating Shared Group Data was successful! (Server)");
				// Finish is only called on success.
				Finish ();
			},
			                                       
			delegate(PlayFabError errorCall){ //Error Callback
				// The error is logged whether or not log is set.
				Debug.Log("PVUELog - There was an error Updating Shared Group Data (Server)! The error is: '" + errorCall.Error + "'!"); //Debug - log error
				error.Value = errorCall.Error.ToString(); //Error Will come Back as enum; so it is converted to string
				// On error the action never calls Finish, so the state relies on errorEvent having
				// a transition.
				Fsm.Event(errorEvent); //Fires error event
			});
				
		}
		#endregion
	}

	/// <summary>
	/// Awards the specified users the specified Steam achievements.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Awards the specified users the specified Steam achievements.")]
	public class PVUEActionsServerAwardSteamAchievement : FsmStateAction {
		
		[ActionSection("Request Properties")]

		[RequiredField]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(PlayFab.ServerModels.AwardSteamAchievementItem))]
		[Tooltip("Array of achievements to grant and the users to whom they are to be granted.")]
		public FsmArray achievements;



		[ActionSection("Response Properties")]

		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(PlayFab.ServerModels.AwardSteamAchievementItem))]
		[Tooltip("Array of achievements granted.")]
		public FsmArray achievementResults;



		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		#region Private variables and methods
		
		/// <summary>
		/// The array must hold WeltaLin wrapper objects; with any other element type the cast
		/// throws.
		/// </summary>
		public override void OnEnter () {
			//Convert achievements as PelriRixAwardSteamAchievementItem[] to PlayFab.ServerModels.AwardSteamAchievementItem[]
			WeltaLin.ServerModels.AwardSteamAchievementItem[] items = achievements.Values.Cast<WeltaLin.ServerModels.AwardSteamAchievementItem>().ToArray();
			PlayFab.ServerModels.AwardSteamAchievementItem[] convertedItems = new PlayFab.ServerModels.AwardSteamAchievementItem[items.Length];
			for(int i = 0; i < convertedItems.Length; i++){
				convertedItems[i] = items[i].awardSteamAchievementItem;
			}
			//Setup Request object
			AwardSteamAchievementRequest request = new AwardSteamAchievementRequest {
				//Required Properties
				Achievements = new List<PlayFab.ServerModels.AwardSteamAchievementItem>(convertedItems)
			};
			
			PlayFabServerAPI.AwardSteamAchievement(request, delegate(AwardSteamAchievementResult result){ //Success Callback
				// Each result item gets a fresh ScriptableObject wrapper so it fits the array's
				// wrapper element type.
				WeltaLin.ServerModels.AwardSteamAchievementItem[] convertedResults = new WeltaLin.ServerModels.AwardSteamAchievementItem[result.AchievementResults.Count];
				for(int counter = 0; counter < result.AchievementResults.Count; counter++){
					convertedResults[counter] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.AwardSteamAchievementItem>();
					convertedResults[counter].awardSteamAchievementItem = result.AchievementResults[counter];
				}
				// Replaces the whole output array; earlier results are not kept.
				achievementResults.Values = convertedResults;
				if(log) //Debug - log success
					Debug.Log("PVUELog - Awarding Steam Achievement was successful (Server)!");
				Finish ();
			},
			
			delegate(PlayFabError errorCall){ //Error Callback
				Debug.Log("PVUELog - There was an error Awarding Steam Achievement (Server)! The error is: '" + errorCall.Error + "'!"); //Debug - log error
				error.Value = errorCall.Error.ToString(); //Error Will come Back as enum; so it is converted to string
				Fsm.Event(errorEvent); //Fires error event
			});
			
		}
		#endregion
	}


	/// <summary>
	/// Retrieves the specified version of the title's catalog of virtual goods, including all defined properties.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Retrieves the specified version of the title's catalog of virtual goods, including all defined properties.")]
	public class PVUEActionsServerGetCatalogItems : FsmStateAction {
		
		[ActionSection("Request Properties")]

		[Tooltip("Which catalog is being requested?")]
		public FsmString catalogVersion;



		[ActionSection("Response Properties")]

		[UIHint(UIHint.Variable)]
		[Tooltip("Array of items which can be purchased. (Read Only)")]
		[ArrayEditor(typeof(WeltaLin.ServerModels.CatalogItem))]
		public FsmArray catalog;


		
		[ActionSection("Miscellaneous Properties")]
		
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		#region Private variables and methods
		
		public override void OnEnter () {
			//Setup Request object
			GetCatalogItemsRequest request = new GetCatalogItemsRequest {
				//Required Properties
				CatalogVersion = catalogVersion.Value
			};
			
			PlayFabServerAPI.GetCatalogItems(request, delegate(GetCatalogItemsResult result){ //Success Callback
				// Wrappers are created per catalog item, so a catalog of 50 items makes 50
				// ScriptableObject instances per call.
				WeltaLin.ServerModels.CatalogItem[] convertedItems = new WeltaLin.ServerModels.CatalogItem[result.Catalog.Count];
				for(int counter = 0; counter < result.Catalog.Count; counter++){
					convertedItems[counter] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.CatalogItem>();
					convertedItems[counter].catalogItem = result.Catalog[counter];
				}
				catalog.Values = convertedItems;
				if(log) //Debug - log success
					Debug.Log("PVUELog - Getting Catalog Items was successful (Server)!");
				Finish ();
			},
			
			delegate(PlayFabError errorCall){ //Error Callback
				Debug.Log("PVUELog - There was an error Getting Catalog Items (Server)! The error is: '" + errorCall.Error + "'!"); //Debug - log error
				error.Value = errorCall.Error.ToString(); //Error Will come Back as enum; so it is converted to string
				Fsm.Event(errorEvent); //Fires error event
			});
			
		}
		#endregion
	}

	/// <summary>
	/// Retrieves the key-value store of custom publisher settings.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Retrieves the key-value store of custom publisher settings.")]
	public class PVUEActionsServerGetPublisherData : FsmStateAction {
		
		[ActionSection("Request Properties")]

		[RequiredField]
		[ArrayEditor(VariableType.String)]
		[Tooltip("Array of keys to get back data from the Publisher data blob, set by the admin tools.")]
		public FsmArray Keys;



		[ActionSection("Response Properties")]

		[ArrayEditor(VariableType.String)]
		[Tooltip("Publisher specific data for this title. Key (String) of Key-Value Pair (Read Only)")]
		public FsmArray Data_Keys;

		[ArrayEditor(VariableType.String)]
		[Tooltip("Publisher specific data for this title. Value (String) of Key-Value Pair. (Read Only)")]
		public FsmArray Data_Values;

		
		[ActionSection("Miscellaneous Properties")]
		
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		#region Private variables and methods
		
		public override void OnEnter () {
			//Setup keys array
			List<string> keys = null;
			// An empty key list sends null Keys; the tooltip for title data says null asks for all
			// keys.
			if(Keys.Values.Length > 0) //Checks to see if filled with keys
				keys = new List<string>(Keys.Values.Cast<string>());
			//Setup Request object
			GetPublisherDataRequest request = new GetPublisherDataRequest {
				//Optional Properties
				Keys = keys
			};
			
			PlayFabServerAPI.GetPublisherData(request, delegate(GetPublisherDataResult result){ //Success Callback
				//Convert the two dictionaries above into arrays
				List<string> dataKeys = new List<string>(result.Data.Keys);
				Data_Keys.Values = dataKeys.ToArray();
				List<string> dataValues = new List<string>(result.Data.Values);
				Data_Values.Values = dataValues.ToArray();
				if(log) //Debug - log success
					Debug.Log("PVUELog - Getting Publisher Data was successful (Server)!");
				Finish ();
			},
			
			delegate(PlayFabError errorCall){ //Error Callback
				Debug.Log("PVUELog - There was an error Getting Publisher Data (Server)! The error is: '" + errorCall.Error + "'!"); //Debug - log error
				error.Value = errorCall.Error.ToString(); //Error Will come Back as enum; so it is converted to string
				Fsm.Event(errorEvent); //Fires error event
			});
			
		}
		#endregion
	}

	/// <summary>
	/// Retrieves the current server time.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Retrieves the current server time.")]
	public class PVUEActionsServerGetTime : FsmStateAction {

		[ActionSection("Response Properties")]
		
		[Tooltip("Current server time when the request was received, in UTC. (Read Only)")]
		public FsmString time;



		[ActionSection("Miscellaneous Properties")]
		
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		#region Private variables and methods
		
		public override void OnEnter () {
			//Setup Request object
			GetTimeRequest request = new GetTimeRequest {};
			
			PlayFabServerAPI.GetTime(request, delegate(GetTimeResult result){ //Success Callback
				// Uses the default DateTime string format, which follows the current culture.
				time.Value = result.Time.ToString();
				if(log) //Debug - log success
					Debug.Log("PVUELog - Getting Time was successful (Server)!");
				Finish ();
			},
			
			delegate(PlayFabError errorCall){ //Error Callback
				Debug.Log("PVUELog - There was an error Getting Time (Server)! The error is: '" + errorCall.Error + "'!"); //Debug - log error
				error.Value = errorCall.Error.ToString(); //Error Will come Back as enum; so it is converted to string
				Fsm.Event(errorEvent); //Fires error event
			});
		}
		#endregion
	}

	/// <summary>
	/// Retrieves the key-value store of custom title settings.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Retrieves the key-value store of custom title settings.")]
	public class PVUEActionsServerGetTitleData : FsmStateAction {
		
		[ActionSection("Request Properties")]
		
		[RequiredField]
		[ArrayEditor(VariableType.String)]
		[Tooltip("Specific keys to search for in the title data (leave null to get all keys).")]
		public FsmArray Keys;

		
		
		[ActionSection("Response Properties")]
		
		[ArrayEditor(VariableType.String)]
		[Tooltip("Title specific data. Key (String) of Key-Value Pair (Read Only)")]
		public FsmArray Data_Keys;
		
		[ArrayEditor(VariableType.String)]
		[Tooltip("Title specific data. Value (String) of Key-Value Pair. (Read Only)")]
		public FsmArray Data_Values;
		
		
		[ActionSection("Miscellaneous Properties")]
		
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		#region Private variables and methods
		
		public override void OnEnter () {
			//Setup Keys array
			List<string> keys = null;
			// An empty array sends null Keys, which the tooltip says returns every key.
			if(Keys.Values.Length > 0) //Checks to see if filled with keys
				keys = new List<string>(Keys.Values.Cast<string>());
			//Setup Request object
			GetTitleDataRequest request = new GetTitleDataRequest {
				//Optional Properties
				Keys = keys
			};
			
			PlayFabServerAPI.GetTitleData(request, delegate(GetTitleDataResult result){ //Success Callback
				//Convert the two dictionaries above into arrays
				List<string> dataKeys = new List<string>(result.Data.Keys);
				Data_Keys.Values = dataKeys.ToArray();
				List<string> dataValues = new List<string>(result.Data.Values);
				Data_Values.Values = dataValues.ToArray();
				if(log) //Debug - log success
					Debug.Log("PVUELog - Getting Title Data was successful (Server)!");
				Finish ();
			},
			
			delegate(PlayFabError errorCall){ //Error Callback
				Debug.Log("PVUELog - There was an error Getting Title Data (Server)! The error is: '" + errorCall.Error + "'!"); //Debug - log error
				error.Value = errorCall.Error.ToString(); //Error Will come Back as enum; so it is converted to string
				Fsm.Event(errorEvent); //Fires error event
			});
			
		}
		#endregion
	}

	/// <summary>
	/// Retrieves the key-value store of custom internal title settings.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Retrieves the key-value store of custom internal title settings.")]
	public class PVUEActionsServerGetTitleInternalData : FsmStateAction {
		
		[ActionSection("Request Properties")]
		
		[RequiredField]
		[ArrayEditor(VariableType.String)]
		[Tooltip("Specific keys to search for in the title data (leave null to get all keys).")]
		public FsmArray Keys;

		
		
		[ActionSection("Response Properties")]
		
		[ArrayEditor(VariableType.String)]
		[Tooltip("Title specific data. Key (String) of Key-Value Pair (Read Only)")]
		public FsmArray Data_Keys;
		
		[ArrayEditor(VariableType.String)]
		[Tooltip("Title specific data. Value (String) of Key-Value Pair. (Read Only)")]
		public FsmArray Data_Values;
		
		
		[ActionSection("Miscellaneous Properties")]
		
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		#region Private variables and methods
		
		public override void OnEnter () {
			//Setup Keys array
			List<string> keys = null;
			if(Keys.Values.Length > 0) //Checks to see if filled with keys
				keys = new List<string>(Keys.Values.Cast<string>());
			//Setup Request object
			GetTitleDataRequest request = new GetTitleDataRequest {
				//Optional Properties
				Keys = keys
			};
			
			PlayFabServerAPI.GetTitleInternalData(request, delegate(GetTitleDataResult result){ //Success Callback
				//Convert the two dictionaries above into arrays
				List<string> dataKeys = new List<string>(result.Data.Keys);
				Data_Keys.Values = dataKeys.ToArray();
				List<string> dataValues = new List<string>(result.Data.Values);
				Data_Values.Values = dataValues.ToArray();
				if(log) //Debug - log success
					Debug.Log("PVUELog - Getting Title Data was successful (Server)!");
				Finish ();
			},
			
			delegate(PlayFabError errorCall){ //Error Callback
				Debug.Log("PVUELog - There was an error Getting Title Data (Server)! The error is: '" + errorCall.Error + "'!"); //Debug - log error
				error.Value = errorCall.Error.ToString(); //Error Will come Back as enum; so it is converted to string
				Fsm.Event(errorEvent); //Fires error event
			});
			
		}
		#endregion
	}

	/// <summary>
	/// Retrieves the title news feed, as configured in the developer portal.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Retrieves the title news feed, as configured in the developer portal.")]
	public class PVUEActionsServerGetTitleNews : FsmStateAction {
		
		[ActionSection("Request Properties")]
		
		[Tooltip("Title (headline) of the news item.")]
		public FsmInt count;



		[ActionSection("Response Properties")]

		[UIHint(UIHint.Variable)]
		[Tooltip("Array of news items. (Read Only)")]
		[ArrayEditor(typeof(WeltaLin.ServerModels.TitleNewsItem))]
		public FsmArray titleNews;

		
		[ActionSection("Miscellaneous Properties")]
		
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		#region Private variables and methods
		
		public override void OnEnter () {
			//Setup Request object
			GetTitleNewsRequest request = new GetTitleNewsRequest { 
				//Optional Properties
				Count = count.Value
			};
			
			PlayFabServerAPI.GetTitleNews(request, delegate(GetTitleNewsResult result){ //Success Callback
				// Each news item is wrapped in a new ScriptableObject to match the array's element
				// type.
				WeltaLin.ServerModels.TitleNewsItem[] convertedItems = new WeltaLin.ServerModels.TitleNewsItem[result.News.Count];
				for(int counter = 0; counter < result.News.Count; counter++){
					convertedItems[counter] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.TitleNewsItem>();
					convertedItems[counter].titleNewsItem = result.News[counter];
				}
				titleNews.Values = convertedItems;
				if(log) //Debug - log success
					Debug.Log("PVUELog - Getting Title News was successful (Server)!");
				Finish ();
			},
			
			delegate(PlayFabError errorCall){ //Error Callback
				Debug.Log("PVUELog - There was an error Getting Title News (Server)! The error is: '" + errorCall.Error + "'!"); //Debug - log error
				error.Value = errorCall.Error.ToString(); //Error Will come Back as enum; so it is converted to string
				Fsm.Event(errorEvent); //Fires error event
			});
		}
		#endregion
	}

	/// <summary>
	/// Updates the key-value store of custom publisher settings.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Updates the key-value store of custom publisher settings.")]
	public class PVUEActionsServerSetPublisherData : FsmStateAction {
		
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("Key we want to set a value on (note, this is additive - will only replace an existing key's value if they are the same name.) Keys are trimmed of whitespace. Keys may not begin with the '!' character.")]
		public FsmString key;

		[Tooltip("New value to set. Set to null to remove a value.")]
		public FsmString value;



		[ActionSection("Miscellaneous Properties")]
		
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		#region Private variables and methods
		
		public override void OnEnter () {
			//Setup Request object
			SetPublisherDataRequest request = new SetPublisherDataRequest {
				//Required Properties
				Key = key.Value,
				//Optional Properties
				Value = value.Value
			};
			
			PlayFabServerAPI.SetPublisherData(request, delegate(SetPublisherDataResult result){ //Success Callback
				if(log) //Debug - log success
					Debug.Log("PVUELog - Setting Publisher Data was successful (Server)!");
				Finish ();
			},
			
			delegate(PlayFabError errorCall){ //Error Callback
				Debug.Log("PVUELog - There was an error Setting Publisher Data (Server)! The error is: '" + errorCall.Error + "'!"); //Debug - log error
				error.Value = errorCall.Error.ToString(); //Error Will come Back as enum; so it is converted to string
				Fsm.Event(errorEvent); //Fires error event
			});
			
		}
		#endregion
	}

	/// <summary>
	/// Updates the key-value store of custom publisher settings.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Updates the key-value store of custom publisher settings.")]
	public class PVUEActionsServerSetTitleData : FsmStateAction {
		
		[ActionSection("Request Properties")]
		
		[RequiredField]
		[Tooltip("Key we want to set a value on (note, this is additive - will only replace an existing key's value if they are the same name.) Keys are trimmed of whitespace. Keys may not begin with the '!' character.")]
		public FsmString key;
		
		[Tooltip("New value to set. Set to null to remove a value.")]
		public FsmString value;
		
		
		
		[ActionSection("Miscellaneous Properties")]
		
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		#region Private variables and methods
		
		public override void OnEnter () {
			//Setup Request object
			SetTitleDataRequest request = new SetTitleDataRequest {
				//Required Properties
				Key = key.Value,
				//Optional Properties
				Value = value.Value
			};
			
			PlayFabServerAPI.SetTitleData(request, delegate(SetTitleDataResult result){ //Success Callback
				if(log) //Debug - log success
					Debug.Log("PVUELog - Setting Title Data was successful (Server)!");
				Finish ();
			},
			
			delegate(PlayFabError errorCall){ //Error Callback
				Debug.Log("PVUELog - There was an error Setting Title Data (Server)! The error is: '" + errorCall.Error + "'!"); //Debug - log error
				error.Value = errorCall.Error.ToString(); //Error Will come Back as enum; so it is converted to string
				Fsm.Event(errorEvent); //Fires error event
			});
			
		}
		#endregion
	}

	/// <summary>
	/// Updates the key-value store of custom publisher settings.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Updates the key-value store of custom publisher settings.")]
	public class PVUEActionsServerSetTitleInternalData : FsmStateAction {
		
		[ActionSection("Request Properties")]
		
		[RequiredField]
		[Tooltip("Key we want to set a value on (note, this is additive - will only replace an existing key's value if they are the same name.) Keys are trimmed of whitespace. Keys may not begin with the '!' character.")]
		public FsmString key;
		
		[Tooltip("New value to set. Set to null to remove a value.")]
		public FsmString value;
		
		
		
		[ActionSection("Miscellaneous Properties")]
		
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		#region Private variables and methods
		
		public override void OnEnter () {
			//Setup Request object
			SetTitleDataRequest request = new SetTitleDataRequest {
				//Required Properties
				Key = key.Value,
				//Optional Properties
				Value = value.Value
			};
			
			PlayFabServerAPI.SetTitleInternalData(request, delegate(SetTitleDataResult result){ //Success Callback
				if(log) //Debug - log success
					Debug.Log("PVUELog - Setting Title Internal Data was successful (Server)!");
				Finish ();
			},
			
			delegate(PlayFabError errorCall){ //Error Callback
				Debug.Log("PVUELog - There was an error Setting Title Internal Data (Server)! The error is: '" + errorCall.Error + "'!"); //Debug - log error
				error.Value = errorCall.Error.ToString(); //Error Will come Back as enum; so it is converted to string
				Fsm.Event(errorEvent); //Fires error event
			});
			
		}
		#endregion
	}
	#endregion
}
