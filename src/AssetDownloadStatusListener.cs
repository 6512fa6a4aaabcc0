/*
 * Forwards asset download status changes to a UnityEvent that is set up in the inspector, passing
 * the asset id and the Status. Awake creates a separate asset entity to hold the any-entity
 * listener, and OnDestroy destroys it so notifications end together with this object.
 */
using Entitas;
using UnityEngine;
using UnityEngine.Events;

public class AssetDownloadStatusListener : MonoBehaviour, IAnyDownloadStatusListener
{
    [System.Serializable]
    public class DownloadStatusEvent : UnityEvent<string, Status> { }

    [SerializeField]
    DownloadStatusEvent _event = new DownloadStatusEvent();

    AssetEntity assetEntity;

    void Awake()
    {
        assetEntity = Contexts.sharedInstance.asset.CreateEntity();
        assetEntity.AddAnyDownloadStatusListener(this);
    }

    public void OnAnyDownloadStatus(AssetEntity entity, Status value)
    {
        _event.Invoke(entity.assetId.value, value);
    }

    private void OnDestroy()
    {
        assetEntity.Destroy();
        assetEntity = null;
    }
}
