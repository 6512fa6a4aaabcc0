/*
 * Song preview playback states, and which song list is shown, where None is 0.
 */
namespace Sources.Mono.Views.Ui.MainUI
{
    public enum ListeningSongState
    {
        Stop = 0,
        Loading = 1,
        Playing = 2,
    }

    public enum SongListType
    {
        None = 0,
        All = 1,
        Collection = 2,
    }
}
