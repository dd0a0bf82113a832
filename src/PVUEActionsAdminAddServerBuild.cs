/*
 * Registers an already uploaded game server build with the PlayFab Admin API and copies the build
 * record the service returns into FSM variables. OnEnter unwraps the WeltaLin Region wrappers in
 * activeRegions into PlayFab Region values, builds an AddServerBuildRequest from the request
 * fields and sends it. The call is asynchronous. On success the callback wraps each returned
 * region in a new Region ScriptableObject, writes the response fields and calls Finish. On failure
 * it logs, stores the error text in error and fires errorEvent.
 */
using System.Collections.Generic;
using PlayFab;
using PlayFab.AdminModels;
using UnityEngine;
using System.Linq;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Adds the game server executable specified (previously uploaded - see GetServerBuildUploadUrl) to the set of those a client is permitted to request in a call to StartGame.")]
	public class PVUEActionsAdminAddServerBuild : FsmStateAction
	{
		/// <summary>
		/// Request fields are read once, in OnEnter. Changing them after the state is entered does
		/// not affect a call already in flight.
		/// </summary>
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("Unique identifier for the build executable.")]
		public FsmString buildID;

		[RequiredField]
		[Tooltip("Maximum number of game server instances that can run on a single host machine.")]
		public FsmInt maxGamesPerHost;

		[RequiredField]
		[Tooltip("Minimum capacity of additional game server instances that can be started before the autoscaling service starts new host machines (given the number of current running host machines and game server instances).")]
		public FsmInt minFreeGameSlots;

		[Tooltip("Appended to the end of the command line when starting game servers.")]
		public FsmString commandLineTemplate;

		[Tooltip("Path to the game server executable. Defaults to gameserver.exe.")]
		public FsmString executablePath;

		/// <summary>
		/// Holds WeltaLin Region wrappers, each carrying a PlayFab Region in its region field. An
		/// empty array sends an empty region list.
		/// </summary>
		[UIHint(UIHint.Variable)]
		[Tooltip("Server host regions in which this build should be running and available.")]
		[ArrayEditor(typeof(WeltaLin.AdminModels.Region), "", 0, 0, 65536)]
		public FsmArray activeRegions;

		[Tooltip("Developer comment(s) for this build.")]
		public FsmString comment;

		[ActionSection("Response Properties")]

		[RequiredField]
		[Tooltip("Unique identifier for the build executable. (Read Only)")]
		public FsmString theBuildID;

		/// <summary>
		/// Written only on success. It gets newly created wrappers, one per returned region, and
		/// replaces whatever the array held before.
		/// </summary>
		[UIHint(UIHint.Variable)]
		[Tooltip("Array of regions where this build can used, when it is active. (Read Only)")]
		[ArrayEditor(typeof(WeltaLin.AdminModels.Region), "", 0, 0, 65536)]
		public FsmArray theActiveRegions;

		[Tooltip("Maximum number of game server instances that can run on a single host machine. (Read Only)")]
		public FsmInt theMaxGamesPerHost;

		[Tooltip("Minimum capacity of additional game server instances that can be started before the autoscaling service starts new host machines (given the number of current running host machines and game server instances). (Read Only)")]
		public FsmInt theMinFreeGameSlots;

		[Tooltip("Appended to the end of the command line when starting game servers. (Read Only)")]
		public FsmString theCommandLineTemplate;

		[Tooltip("Path to the game server executable. Defaults to gameserver.exe. (Read Only)")]
		public FsmString theExecutablePath;

		[Tooltip("Developer comment(s) for this build. (Read Only)")]
		public FsmString theComment;

		/// <summary>
		/// Filled from ToString on the returned timestamp, so the text format depends on the
		/// runtime's current culture.
		/// </summary>
		[Tooltip("Time this build was last modified (or uploaded, if this build has never been modified). (Read Only)")]
		public FsmString timeStamp;

		[Tooltip("Unique identifier for the title, found in the Settings > Game Properties section of the PlayFab developer site when a title has been selected. (Read Only)")]
		public FsmString titleID;

		[Tooltip("The current status of the build validation and processing steps. (Read Only)")]
		public FsmString gameBuildStatus;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		/// <summary>
		/// Fired from the error callback of the AddServerBuild call.
		/// </summary>
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			// activeRegions must hold WeltaLin Region wrapper objects. With any other element
			// type, the cast throws.
			WeltaLin.AdminModels.Region[] regions = activeRegions.Values.Cast<WeltaLin.AdminModels.Region>().ToArray();
			// Parallel array of the same length, so index i in both arrays refers to the same
			// region.
			PlayFab.AdminModels.Region[] aRegions = new PlayFab.AdminModels.Region[regions.Length];

			for (int i = 0; i < aRegions.Length; i++)
			{
				// A null element in activeRegions makes this dereference throw before any request
				// is sent.
				aRegions[i] = regions[i].region;
			}

			// commandLineTemplate, executablePath and comment are optional in the inspector. Their
			// current Values go into the request unchanged.
			AddServerBuildRequest request = new AddServerBuildRequest()
			{
				//RequestProperties
				BuildId = buildID.Value,
				MaxGamesPerHost = maxGamesPerHost.Value,
				MinFreeGameSlots = minFreeGameSlots.Value,
				CommandLineTemplate = commandLineTemplate.Value,
				ExecutablePath = executablePath.Value,
				ActiveRegions = new List<PlayFab.AdminModels.Region>(aRegions),
				Comment = comment.Value
			};

			// The lambdas run later, when PlayFab answers. OnEnter returns right after this call,
			// and the state stays active until Finish runs or errorEvent fires.
			PlayFabAdminAPI.AddServerBuild(request, (result) =>

			{
				//ResponseProperties
				theBuildID.Value = result.BuildId;

				// A new wrapper per region is needed so the array matches the WeltaLin Region
				// element type declared for theActiveRegions.
				WeltaLin.AdminModels.Region[] aRegion = new WeltaLin.AdminModels.Region[result.ActiveRegions.Count];

				for (int i = 0; i < result.ActiveRegions.Count; i++)
				{
					aRegion[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.Region>();
					aRegion[i].region = result.ActiveRegions[i];
				}

				theActiveRegions.Values = aRegion;

				theMaxGamesPerHost.Value = result.MaxGamesPerHost;
				theMinFreeGameSlots.Value = result.MinFreeGameSlots;
				theCommandLineTemplate.Value = result.CommandLineTemplate;
				theExecutablePath.Value = result.ExecutablePath;
				theComment.Value = result.Comment;
				timeStamp.Value = result.Timestamp.ToString();
				titleID.Value = result.TitleId;
				gameBuildStatus.Value = result.Status.ToString();

				if (log) { Debug.Log("PVUELog - Adding Server Build was successful!"); }

				// Finish comes after every response variable is written, so anything reacting to
				// completion sees the new values.
				base.Finish();

			},
				(errorCall) =>
				{
					// This log is written whether or not log is set.
					Debug.Log("PVUELog - There was an error Adding Server Build! The error is: '" + errorCall.Error + "'!");

					//MiscellaneousProperties
					error.Value = errorCall.Error.ToString();

					// Finish is not called on this path, so control leaves through errorEvent.
					Fsm.Event(errorEvent);
				});

		}

	}
}
