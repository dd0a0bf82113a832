// Stand-in for the PlayFab SDK's client models: plain records with the fields the project reads and writes.
using System;
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
	public class LoginWithAndroidDeviceIDRequest { public string TitleId; public string AndroidDeviceId; public bool? CreateAccount; }
	public class LoginResult { public string PlayFabId; public bool NewlyCreated; }
}
