/*
 * A signal is identified by a read-only string Hash.
 */
namespace deVoid.Utils
{
    public interface ISignal
    {
        string Hash { get; }
    }
}
