using Newtonsoft.Json;

/// <summary>
/// JSON helpers for the config models, which are plain classes with public fields.
/// </summary>
public static class JsonUtils
{
    /// <summary>
    /// Reads a bare JSON array text such as "[1,2]". Empty text gives an empty array, so an unset
    /// config value reads as no items.
    /// </summary>
    public static T[] ArrayFromJson<T>(string json)
    {
        if (string.IsNullOrWhiteSpace(json))
        {
            return new T[0];
        }

        return JsonConvert.DeserializeObject<T[]>(json) ?? new T[0];
    }

    public static string ToJson(object obj)
    {
        return JsonConvert.SerializeObject(obj);
    }
}
