using System;
using System.Collections.Generic;
using System.Globalization;
using System.Web.Script.Serialization;

namespace FacebookAPI
{
    /// <summary>
    /// A parsed JSON value: an object's members through Dictionary, a scalar as text through String.
    /// </summary>
    public class JSONObject
    {
        private readonly object value;

        private JSONObject(object value)
        {
            this.value = value;
        }

        /// <summary>Parses a JSON text; throws ArgumentException when it is not JSON.</summary>
        public static JSONObject CreateFromString(string json)
        {
            return new JSONObject(new JavaScriptSerializer().DeserializeObject(json));
        }

        /// <summary>The members of a JSON object; empty for any other value.</summary>
        public IDictionary<string, JSONObject> Dictionary
        {
            get
            {
                Dictionary<string, JSONObject> members = new Dictionary<string, JSONObject>();
                IDictionary<string, object> obj = value as IDictionary<string, object>;
                if (obj != null)
                    foreach (KeyValuePair<string, object> member in obj)
                        members[member.Key] = new JSONObject(member.Value);
                return members;
            }
        }

        /// <summary>A string, number or boolean as text (true/false as "True"/"False"); null for null.</summary>
        public string String
        {
            get { return value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture); }
        }
    }
}
