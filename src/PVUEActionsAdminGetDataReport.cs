/*
 * Asks the PlayFab Admin API for the download URL of a named report on one UTC date and writes it
 * to downloadURL. Year, month and day pass straight from FsmInt values into the request with no
 * range check. The call completes through callbacks: success stores the URL and calls Finish, and
 * failure stores the error text and fires errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// This PlayMaker Action allows developers to get data from a data report.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Retrieves a download URL for the requested report.")]
	public class PVUEActionsAdminGetDataReport : FsmStateAction
	{
		// Request Properties
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Report name.")]
		public FsmString reportName;
		[RequiredField]
		[Tooltip("Reporting year (UTC).")]
		public FsmInt year;
		[RequiredField]
		[Tooltip("Reporting month (UTC).")]
		public FsmInt month;
		[RequiredField]
		[Tooltip("Reporting year (UTC).")]
		public FsmInt day;
		
		// Response Properties
		[ActionSection("Response Properties")]
		[Tooltip("The URL where the requested report can be downloaded.")]
		public FsmString downloadURL;
		
		// Miscellaneous Properties
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		// Initialize
		public override void OnEnter()
		{
			// Request Properties
			GetDataReportRequest request = new GetDataReportRequest ();
			request.ReportName = reportName.Value;
			// The three date fields are copied as given, so a value such as month 13 reaches the
			// service unchanged and is not caught in this code.
			request.Year = year.Value;
			request.Month = month.Value;
			request.Day = day.Value;

			// Make the actual PlayFab API call.
			PlayFabAdminAPI.GetDataReport(request, result =>
			{
				// Response Properties
				downloadURL.Value = result.DownloadUrl;
				
				if (log) { Debug.Log("PVUELog - Getting Data Report was successful!"); }
				Finish();
			}, errorCall => {
				// Logged whatever the log flag says, and Finish is not called on this path.
				Debug.Log("PVUELog - There was an error Getting Data Report! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
				}
			);
		}	
	}
}
