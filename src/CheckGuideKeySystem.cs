/*
 * While a guided song is playing, marks keys nearing the camera so guide hands can appear. Each
 * frame it scans every key that has a type. Each active key whose type is in the song's guide list
 * and whose z is inside the warning reach gets the warning flag and, once, a GuideHandShow with
 * its lanes and index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Sources.Mono.Utils;

public class CheckGuideKeySystem : IExecuteSystem
{
    private Contexts _contexts;
    private IGroup<KeyEntity> _keys;
    /// <summary>
    /// Extra z reach beyond the perfect line within which keys are flagged.
    /// </summary>
    private static float WarningOffsetZ = 1000;

    public CheckGuideKeySystem(Contexts contexts)
    {
        _contexts = contexts;
        _keys = contexts.key.GetGroup(KeyMatcher.KeyType);
    }

    public void Execute()
    {
        if (_contexts.battle.mainCameraEntity != null &&
            _contexts.battle.hasBattleState &&
            _contexts.battle.isInGuide &&
            _contexts.battle.battleState.state == BattleStateComponent.State.Playing)
        {
            var songId = _contexts.battle.playSongId.value;
            var songLibEntity = _contexts.songLib.GetEntityWithSongId(songId);
            foreach (KeyEntity key in _keys)
            {
                // A key qualifies once its z is at most camera z + perfect-line distance + 1000;
                // for example, camera z -500 and distance 500 put the limit at 1000.
                if (key.hasActive && key.active.value &&
                    songLibEntity.guideKeys.value.Contains((int)key.keyType.type) &&
                    key.position.value.z <= _contexts.battle.mainCameraEntity.position.value.z +
                    TransformUtils.GetPerfectLineDis() + WarningOffsetZ)
                {
                    if (!key.isKeyWarning)
                    {
                        key.isKeyWarning = true;
                    }

                    // The hand component is added once per key. A double key also shows the lane
                    // two roads over.
                    if (!key.hasGuideHandShow)
                    {
                        var showRoads = new List<int> { key.keyRoad.value };
                        if (key.keyType.type == KeyType.DOUBLE)
                        {
                            showRoads.Add(key.keyRoad.value + 2);
                        }
                        key.AddGuideHandShow(showRoads, key.keyIndex.value);
                    }
                }
            }
        }
    }
}
