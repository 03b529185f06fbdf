// Stand-in for Java's org.json.JSONObject, as the billing plug-in hands its results back.
using System.Collections.Generic;

namespace org.json
{
	public class JSONObject : Dictionary<string, object>
	{
		public JSONObject()
		{
		}

		public JSONObject(IDictionary<string, object> values) : base(values)
		{
		}

		/* "" for a missing key, as Java's does. */
		public string optString(string key)
		{
			object value;
			return TryGetValue(key, out value) ? (string)value : "";
		}

		/* false for a missing key, as Java's does. */
		public bool optBoolean(string key)
		{
			object value;
			return TryGetValue(key, out value) && (bool)value;
		}
	}
}
