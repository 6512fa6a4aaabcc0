/*
 * Maps the ILogService levels onto the Unity console. Log and Info both use Debug.Log, while
 * Warning and Error use the matching warning and error calls.
 */
using UnityEngine;

public class UnityDebugLogService : ILogService
{
    public void Log(string message)
    {
        Debug.Log(message);
    }

    public void Info(string message)
    {
        Debug.Log(message);
    }

    public void Warning(string message)
    {
        Debug.LogWarning(message);
    }

    public void Error(string message)
    {
        Debug.LogError(message);
    }
}
