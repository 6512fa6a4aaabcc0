/*
 * Counts down the preview time each frame while playing.
 */
using UnityEngine;

namespace Sources.Mono.Views.Ui.MainUI
{
/// <summary>
/// 因收藏列表上的歌会动态创建和销毁，而预览音乐又有一定的延时，所以用这个类暂存代理歌曲的信息，避免播放途中的错误
/// </summary>
public class ListeningSong : MonoBehaviour
{
    public string songId;
    public float songTime;
    public ListeningSongState state;

    void Update()
    {
        if (state == ListeningSongState.Playing)
        {
            songTime -= Time.deltaTime;
            // At zero or below it switches to Stop, so it broadcasts RemoveListenAnim to this
            // object and its children once.
            if (songTime <= 0)
            {
                state = ListeningSongState.Stop;
                this.transform.BroadcastMessage("RemoveListenAnim");
            }
        }
    }
}
}
