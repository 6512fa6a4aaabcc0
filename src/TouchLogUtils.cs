/*
 * Records touch input: TouchEx pairs a Unity touch with a timestamp and the road found under its
 * position, and TouchLog holds a flat touch sample that can be turned into a dictionary or a text
 * line for logging.
 */
using Sources.Mono.Utils;
using System.Collections.Generic;
using UnityEngine;

public class TouchLog
{
    public int FingerId;
    public Vector2 Position;
    public int Road;
    public long Timestamp;
    public Vector2 KeyPosition;

    public TouchLog(int fid, Vector2 pos, int road, long t, Vector2 keypos)
    {
        FingerId = fid;
        Position = pos;
        Road = road;
        Timestamp = t;
        KeyPosition = keypos;
    }

    /// <summary>
    /// Keys match the field names so logged entries read the same as GetDictStr output.
    /// </summary>
    public Dictionary<string, object> GetDict()
    {
        var dict = new Dictionary<string, object>
        {
            { "FingerId", FingerId },
            { "Position", Position },
            { "Road", Road },
            { "Timestamp", Timestamp },
            { "KeyPosition", KeyPosition }
        };
        return dict;
    }
    public string GetDictStr()
    {
        return $"FingerId={FingerId},Position={Position},Road={Road},Timestamp={Timestamp},KeyPosition={KeyPosition}]";
    }
}
public class TouchEx
{
    public Touch Touch;
    public int Road;
    public readonly long Timestamp;

    public TouchEx(Touch tc, long tm)
    {
        Touch = tc;
        Timestamp = tm;
        // The road is looked up once here, so later changes to Touch do not update it.
        Road = TouchKeyChecker.FindTouchedRoad(tc.position);
    }
}
