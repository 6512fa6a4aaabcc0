/*
 * Forwards asset download progress to a UnityEvent that is set up in the inspector, passing the
 * asset id and the progress. Awake creates a separate asset entity to hold the any-entity
 * listener, and OnDestroy destroys that entity so the callbacks stop with this object.
 */
using Entitas;
using UnityEngine;
using UnityEngine.Events;

public class AssetDownloadProgressListener : MonoBehaviour, IAnyDownloadProgressListener
{
    [System.Serializable]
    public class DownloadEvent : UnityEvent<string, float> { }

    [SerializeField]
    DownloadEvent _event = new DownloadEvent();

    AssetEntity assetEntity;

    void Awake()
    {
        assetEntity = Contexts.sharedInstance.asset.CreateEntity();
        assetEntity.AddAnyDownloadProgressListener(this);
    }

    public void OnAnyDownloadProgress(AssetEntity entity, float value)
    {
        _event.Invoke(entity.assetId.value, value);
    }

    private void OnDestroy()
    {
        assetEntity.Destroy();
        assetEntity = null;
    }
}
