/*
 * View for the main camera. InitializeView creates a new battle entity, links it to this
 * GameObject, places it at y 918 and flags it as the main camera. When key debugging is on, it
 * also spawns a KeyTest object from Resources. Update then snaps the cached KeyTest object's z to
 * the perfect line's world z every frame while the perfect line exists.
 */
using Entitas;
using Entitas.Unity;
using Sources.Mono.Utils;
using UnityEngine;

public class CameraController : UnityGameView
{
    public override void InitializeView(Contexts contexts, IEntity entity)
    {
        _contexts = contexts;
        _entity = contexts.battle.CreateEntity();

        gameObject.Link(_entity);

        BattleEntity entityInstance = _entity as BattleEntity;
        entityInstance.AddPosition(new Vector3(0, 918f, 0));
        entityInstance.isMainCamera = true;
        
        if (Constants.EnableKeyDebugging)
        {
            var obj = Instantiate(Resources.Load<GameObject>("Prefabs/3DKeys/KeyTest"));
            obj.name = "KeyTest";
        }
    }

    void Update()
    {
        if (Constants.EnableKeyDebugging)
        {
            // Skips the frame until the perfect line is cached, since its world z is needed below.
            if (GameObjectCache.PerfectLine != null)
            {
                var obj = GameObjectCache.KeyTest;
                Vector3 pos = obj.transform.position;
                pos.z = TransformUtils.GetPerfectLineWorldPosZ();
                obj.transform.position = pos;
            }
        }
    }
}
