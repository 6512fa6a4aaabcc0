/*
 * Turns a log, warning or error message into a new debug entity, which DebugLogSystem forwards to
 * the log service and later destroys.
 */
using Entitas;

public static class DebugContextExtensions
{
    public static void Log(this DebugContext context, string message)
    {
        context.CreateEntity().AddLog(message);
    }

    public static void Warning(this DebugContext context, string message)
    {
        context.CreateEntity().AddWarning(message);
    }

    public static void Error(this DebugContext context, string message)
    {
        context.CreateEntity().AddError(message);
    }
}
