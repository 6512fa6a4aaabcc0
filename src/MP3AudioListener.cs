/*
 * Loads the battle song clip when the entity gains the audio component. It compares the asset's
 * local version with its patch version. If local is not behind, it loads the bundled clip from
 * Resources under Mp3/; otherwise it reads the downloaded MP3 from storage through
 * UnityWebRequest. Either successful path puts the clip on this object's AudioSource and sets the
 * battle state to Ready. A network error is only logged and leaves the state unchanged.
 * RegisterListeners must run first, because OnAudio reads the stored contexts.
 */
using System.Collections;
using Entitas;
using UnityEngine;
using UnityEngine.Networking;

public class Mp3AudioListener : MonoBehaviour,
    IEventListener,
    IAudioListener
{
    private string _clipName;
    private Contexts _contexts;

    private AudioSource _audio;

    public void OnAudio(BattleEntity entity, string name)
    {
        _clipName = name;
        _audio = GetComponent<AudioSource>(); 

        string filePath = "Mp3/" + _clipName;
        string songFullPath = Services.Storage.SongMp3DownloadPath(_clipName) ?? "";
        
        AssetEntity asset = _contexts.asset.GetEntityWithAssetId(_clipName);
        // A missing asset or missing version component counts as 0. With no asset entity, 0 >= 0
        // picks the bundled clip.
        var localVersion = asset != null && asset.hasLocalVersion ? asset.localVersion.value : 0;
        var patchVersion = asset != null && asset.hasPatchVersion ? asset.patchVersion.value : 0;
        
        if (localVersion >= patchVersion)
        {
            AudioClip clip = Resources.Load<AudioClip>(filePath);
            _audio.clip = clip;
            _contexts.battle.ReplaceBattleState(BattleStateComponent.State.Ready);
        }
        else
        {
            StartCoroutine(LoadSongCoroutine(songFullPath));   
        }
    }

    public void RegisterListeners(Contexts contexts, IEntity entity)
    {
        _contexts = contexts;
        ((BattleEntity)entity).AddAudioListener(this);
    }

    IEnumerator LoadSongCoroutine(string path)
    {
        string wavPath = "file://" + path;
        using (UnityWebRequest www = UnityWebRequestMultimedia.GetAudioClip(wavPath,AudioType.MPEG))
        {
            yield return www.SendWebRequest();

            if (www.isNetworkError)
            {
                _contexts.debug.Log(www.error);
            }
            else
            {
                _audio.clip = DownloadHandlerAudioClip.GetContent(www);
                _contexts.battle.ReplaceBattleState(BattleStateComponent.State.Ready);
            }
        }
    }
}
