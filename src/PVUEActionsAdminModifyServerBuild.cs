/*
 * PlayMaker action that updates one game server build's settings through the PlayFab Admin API,
 * then copies the server's view of the build back into FSM variables. OnEnter unwraps the WeltaLin
 * Region objects in activeRegions into PlayFab Region values, converts the optional timestamp
 * text, and sends these with the other request fields. The success callback fills the response
 * outputs, wrapping the returned regions in new Region ScriptableObjects, and calls Finish. The
 * failure callback sets error and fires errorEvent. Request fields and response outputs are
 * separate variables, so the outputs show what the server returned rather than what was sent.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using WeltaLin.ClientModels;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Updates the build details for the specified game server executable.")]
    public class PVUEActionsAdminModifyServerBuild : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique identifier for the build executable.")]
        public FsmString buildID;

        /// <summary>
        /// The value is sent as is, with no range check in this action, so the server decides
        /// whether it is accepted.
        /// </summary>
        [RequiredField]
        [Tooltip("Maximum number of game server instances that can run on a single host machine.")]
        public FsmInt maxGamesPerHost;

        [RequiredField]
        [Tooltip("Minimum capacity of additional game server instances that can be started before the autoscaling service starts new host machines (given the number of current running host machines and game server instances).")]
        public FsmInt minFreeGameSlots;

        /// <summary>
        /// When this is empty or null, no timestamp is sent. Any other text is parsed by
        /// Convert.ToDateTime using the current culture, and text it cannot read throws
        /// FormatException in OnEnter before the request goes out.
        /// </summary>
        [Tooltip("New timestamp.")]
        public FsmString timeStamp;

        [Tooltip("Appended to the end of the command line when starting game servers.")]
        public FsmString commandLineTemplate;

        [Tooltip("Path to the game server executable. Defaults to gameserver.exe.")]
        public FsmString executablePath;

        /// <summary>
        /// Each element must be a WeltaLin Region wrapper, and the PlayFab Region value in its
        /// region field is what gets sent, in array order.
        /// </summary>
        [UIHint(UIHint.Variable)]
        [Tooltip("Server host regions in which this build should be running and available.")]
        [ArrayEditor(typeof(WeltaLin.AdminModels.Region), "", 0, 0, 65536)]
        public FsmArray activeRegions;

        [Tooltip("Developer comment(s) for this build.")]
        public FsmString comment;

        /// <summary>
        /// The response outputs start here, and each is overwritten only when the call succeeds.
        /// </summary>
        [ActionSection("Response Properties")]
        [RequiredField]
        [Tooltip("Unique identifier for the build executable. (Read Only)")]
        public FsmString theBuildID;

        /// <summary>
        /// This array is filled with new Region wrappers built from the response, so its elements
        /// are different objects from those in activeRegions even when the regions match.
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
        /// This output receives the response Timestamp through ToString, so its format follows the
        /// current culture.
        /// </summary>
        [Tooltip("Time this build was last modified (or uploaded, if this build has never been modified). (Read Only)")]
        public FsmString theTimeStamp;

        /// <summary>
        /// This output is filled from the response's TitleId, and it has no matching request field.
        /// </summary>
        [Tooltip("Unique identifier for the title, found in the Settings > Game Properties section of the PlayFab developer site when a title has been selected. (Read Only)")]
        public FsmString titleID;

        /// <summary>
        /// This output holds the text that ToString produces for the response's Status value.
        /// </summary>
        [Tooltip("The current status of the build validation and processing steps. (Read Only)")]
        public FsmString gameBuildStatus;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// The method runs synchronously up to the API call. Region unwrapping and timestamp
        /// parsing both happen first, so a bad region element or unreadable timestamp ends OnEnter
        /// with an exception that neither callback handles, and no request is sent. For example,
        /// two Region wrappers and an empty timeStamp send a two-item ActiveRegions list and a null
        /// Timestamp.
        /// </summary>
        public override void OnEnter()
        {
            // Cast Region array
            WeltaLin.AdminModels.Region[] regionsToConvert = activeRegions.Values.Cast<WeltaLin.AdminModels.Region>().ToArray();

            // Create new Region array
            PlayFab.AdminModels.Region[] theRegionsToConvert = new PlayFab.AdminModels.Region[regionsToConvert.Length];

            // Iterate through active Regions array and pass into requestRegions List
            for (int i = 0; i < theRegionsToConvert.Length; i++)
            {

                // activeRegions must hold WeltaLin Region objects. Any other element type makes
                // the cast above throw, and an empty slot here throws before any request is sent.
                theRegionsToConvert[i] = regionsToConvert[i].region;
            }

            // Create new ModifyServerBuildRequest with input paramters
            PlayFab.AdminModels.ModifyServerBuildRequest request = new PlayFab.AdminModels.ModifyServerBuildRequest
            {
                BuildId = buildID.Value,
                MaxGamesPerHost = maxGamesPerHost.Value,
                MinFreeGameSlots = minFreeGameSlots.Value,
                Timestamp = string.IsNullOrEmpty(timeStamp.Value) ? (DateTime?)null : Convert.ToDateTime(timeStamp.Value),
                CommandLineTemplate = commandLineTemplate.Value,
                ExecutablePath = executablePath.Value,
                ActiveRegions = new List<PlayFab.AdminModels.Region>(theRegionsToConvert),
                Comment = comment.Value
            };

            // Modify Server Build
            PlayFab.PlayFabAdminAPI.ModifyServerBuild(request, result =>
            {
                // Set internal PlayMaker variables
                theBuildID.Value = result.BuildId;

                // Create new Region array
                WeltaLin.AdminModels.Region[] theRes = new WeltaLin.AdminModels.Region[result.ActiveRegions.Count];

                // Iterate through returned regions
                for (int i = 0; i < result.ActiveRegions.Count; i++)
                {

                    // Create Region ScritableObject
                    theRes[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.Region>();

                    // Assign value
                    theRes[i].region = result.ActiveRegions[i];
                }

                // Assign value
                theActiveRegions.Values = theRes;

                // The remaining outputs are copied after the regions, and the two int values go
                // straight into FsmInt variables.
                theMaxGamesPerHost.Value = result.MaxGamesPerHost;
                theMinFreeGameSlots.Value = result.MinFreeGameSlots;
                theCommandLineTemplate.Value = result.CommandLineTemplate;
                theExecutablePath.Value = result.ExecutablePath;
                theComment.Value = result.Comment;
                theTimeStamp.Value = result.Timestamp.ToString();
                titleID.Value = result.TitleId;
                gameBuildStatus.Value = result.Status.ToString();

                // Debug Log
                if (log == true)
                {
                    Debug.Log("PVUELog - Modifying Server Build was successful!");
                }

                // Finish
                Finish();

            }, (errorCall) =>
            {
                // Debug Log
                Debug.Log("PVUELog - There was an error Modifying Server Build! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // On this path the response outputs keep their previous values, and Finish is not
                // called.
                Fsm.Event(errorEvent);
            }, null, null);
        }
    }
}
