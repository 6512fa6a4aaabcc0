// Stand-in for CYQ.Data's JsonSplit (a JSON helper of the CYQ.Data library): only IsJson, which
// AssetService calls.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CYQ.Data.Tool
{
    public static class JsonSplit
    {
        /// <summary>True when the text is a whole JSON object or array.</summary>
        public static bool IsJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return false;
            }
            try
            {
                return JToken.Parse(json) is JContainer;
            }
            catch (JsonReaderException)
            {
                return false;
            }
        }
    }
}
