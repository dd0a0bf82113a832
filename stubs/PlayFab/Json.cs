// Stand-in for the PlayFab SDK's JSON object type: a JSON object as its keys and values.
using System.Collections.Generic;

namespace PlayFab.Json
{
	public class JsonObject : Dictionary<string, object> { }
}
