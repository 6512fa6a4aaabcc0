/*
 * Plays short trial clips of songs through the AudioSource on the main panel, downloading each
 * clip on first use. PlayTrailMp3 is the entry point: it stops the song if that same song is
 * already playing, starts a coroutine that loads a cached file, or calls DownloadTrailMp3, whose
 * callback calls PlayTrailMp3 again once the file exists. A ListeningSong component on the audio
 * object records the current song and state, and download callbacks compare against it. Signals
 * report stop, load and play.
 */
using System.Collections;
using deVoid.Utils;
using Sources.Mono.Views.Ui.MainUI;
using UnityEngine;
using UnityEngine.Networking;

public class Mp3ListenServices : IMp3ListenServices
{
    /// <summary>
    /// Cached after the first successful scene lookup; stays null until the main panel exists.
    /// </summary>
    private AudioSource mainAudio;
    private MonoBehaviour monoBehaviour;

    /// <summary>
    /// Static, so shared by all instances; PlayTrailMp3 sets it true and SetReady can clear it so a
    /// finishing download does not start playback.
    /// </summary>
    private static bool _isReady;

    public void SetReady(bool val)
    {
        _isReady = val;
    }

    public AudioSource GetAudioSource()
    {
        if (mainAudio == null)
        {
            Transform audioSource = GameObject.Find("Canvas").transform.Find("MainPanel(Clone)");
            if (audioSource != null)
            {
                mainAudio = audioSource.GetComponent<AudioSource>();
            }
        }

        return mainAudio;
    }

    private MonoBehaviour GetMonoBehaviour()
    {
        if (monoBehaviour == null)
        {
            var gameController = GameObject.Find("GameController");
            if (gameController != null)
            {
                monoBehaviour = gameController.GetComponent<MonoBehaviour>();
            }
        }

        return monoBehaviour;
    }

    /*  common interface start  */

    public void DownloadTrailMp3(string songId)
    {
        SongLibEntity songLib = Contexts.sharedInstance.songLib.GetEntityWithSongId(songId);
        if (songLib == null) return;

        string url = songLib.trialUrl.value;
        string assetDir = Services.Storage.TrailMp3DownloadPath(url);
        AudioSource mainAudioSource = GetAudioSource();
        // The component is created on demand and reused across songs, so it holds the most
        // recently requested song.
        ListeningSong listeningSong = mainAudioSource.gameObject.GetComponent<ListeningSong>();
        if (listeningSong == null)
        {
            listeningSong = mainAudioSource.gameObject.AddComponent<ListeningSong>();
        }

        listeningSong.songId = songId;
        listeningSong.state = ListeningSongState.Loading;

        Services.Network.Download(url, assetDir, (response, code, success, _) =>
        {
            if (success && code is 200 or 206 or 304)
            {
                ListeningSong currentListenSong = GetAudioSource().gameObject.GetComponent<ListeningSong>();
                // Plays only if no later request replaced songId on the component in the meantime
                // and playback is still allowed.
                if (currentListenSong != null && currentListenSong.songId == songId && _isReady)
                {
                    PlayTrailMp3(songId);
                }
            }
            else
            {
                Signals.Get<Mp3ListenStopSignal>().Dispatch(songId);
            }
        });
    }

    public void PlayTrailMp3(string songId)
    {
        _isReady = true;
        AudioSource mainAudioSource = GetAudioSource();
        if (mainAudioSource == null)
        {
            return;
        }

        SongLibEntity songLib = Contexts.sharedInstance.songLib.GetEntityWithSongId(songId);
        if (songLib == null) return;
        string url = songLib.trialUrl.value;
        string assetDir = Services.Storage.TrailMp3DownloadPath(url);

        bool needPlay;

        // needPlay ends up false only when the source is playing and the component already names
        // this song, so a second call for the same song acts as a stop toggle.
        if (mainAudioSource.isPlaying == false)
        {
            needPlay = true;
        }
        else
        {
            ListeningSong listeningSong = mainAudioSource.gameObject.GetComponent<ListeningSong>();
            if (listeningSong != null && listeningSong.songId == songId)
            {
                needPlay = false;
            }
            else
            {
                needPlay = true;
            }
        }

        if (needPlay == false)
        {
            ListeningSong listeningSong = mainAudioSource.gameObject.GetComponent<ListeningSong>();
            if (listeningSong == null)
            {
                listeningSong = mainAudioSource.gameObject.AddComponent<ListeningSong>();
            }

            listeningSong.state = ListeningSongState.Stop;
            mainAudioSource.Stop();

            Signals.Get<Mp3ListenStopSignal>().Dispatch(songId);
            return;
        }

        // Cached file: it is loaded asynchronously through a coroutine on the GameController's
        // MonoBehaviour; if that object is missing nothing plays and no signal is sent.
        bool isExists = Services.Storage.DownloadFileExists(assetDir);
        if (isExists)
        {
            MonoBehaviour behaviour = GetMonoBehaviour();
            if (behaviour != null)
            {
                behaviour.StartCoroutine(this.LoadLocalMp3(url, assetDir, songId));
            }
        }
        else
        {
            // Not cached: the current clip is stopped, a download starts when a URL exists, and
            // the load signal is sent either way.
            mainAudioSource.Stop();

            if (!string.IsNullOrEmpty(url))
            {
                DownloadTrailMp3(songId);
            }

            Signals.Get<Mp3ListenLoadSignal>().Dispatch(songId);
        }
    }

    /*  common interface end  */

    private IEnumerator LoadLocalMp3(string downloadPath, string assetDir, string songId)
    {
        //这个是 本地资源读路径
        string url = "file://" + assetDir;
        var request = UnityWebRequestMultimedia.GetAudioClip(url, AudioType.MPEG);
        using (UnityWebRequest www = request)
        {
            yield return www.SendWebRequest();
            if (!www.isNetworkError)
            {
                AudioSource mainAudioSource = GetAudioSource();
                mainAudioSource.clip = DownloadHandlerAudioClip.GetContent(www);
                // Playback starts 0.15 seconds into the clip rather than at zero.
                mainAudioSource.time = 0.15f;
                ListeningSong listeningSong = mainAudioSource.gameObject.GetComponent<ListeningSong>();
                if (listeningSong == null)
                {
                    listeningSong = mainAudioSource.gameObject.AddComponent<ListeningSong>();
                }

                listeningSong.state = ListeningSongState.Playing;
                listeningSong.songId = songId;
                // songTime stores the clip length in seconds.
                listeningSong.songTime = mainAudioSource.clip.length;
                mainAudioSource.Play();

                Signals.Get<Mp3ListenPlaySignal>().Dispatch(songId);
            }
        }
    }
}
