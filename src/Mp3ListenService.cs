/*
 * Defines three signals, each carrying a string, used to load, play or stop a listening track.
 */
using deVoid.Utils;

public class Mp3ListenLoadSignal : ASignal<string>
{
}
public class Mp3ListenPlaySignal : ASignal<string>
{
}
public class Mp3ListenStopSignal : ASignal<string>
{
}
