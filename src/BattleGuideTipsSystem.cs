/*
 * When a song model is posted as a battle guide tip, the requests are marked destroyed and every
 * key of every section of the first request's song is scanned. The scan gathers the swipe,
 * link-header and bend-header key types the user has not yet played. If any remain, the battle
 * guide panel opens with them under the "keyTypes" parameter.
 */
using System.Collections.Generic;
using Entitas;
using Sources.Mono.Utils;
using Object = UnityEngine.Object;

public class BattleGuideTipsSystem : ReactiveSystem<UiEntity>
{
    Contexts _contexts;

    public BattleGuideTipsSystem(Contexts contexts) : base(contexts.ui)
    {
        _contexts = contexts;
    }

    protected override ICollector<UiEntity> GetTrigger(IContext<UiEntity> context)
    {
        return context.CreateCollector(
            UiMatcher.BattleGuideTips.Added()
        );
    }

    protected override bool Filter(UiEntity entity)
    {
        return entity.hasBattleGuideTips;
    }

    protected override void Execute(List<UiEntity> entities)
    {
        foreach (var e in entities)
        {
            e.isDestroyed = true;
        }

        var songModel = entities[0].battleGuideTips.value;

        // Used as a set, so each key type is listed once however often it appears.
        var keyTypes = new Dictionary<KeyType, bool>();
        var filterTypes = new Dictionary<KeyType, bool>()
        {
            {KeyType.SINGLE_SWIPING, true},
            {KeyType.LONG_SWIPING, true},
            {KeyType.LINK_KEY_HEADER, true},
            {KeyType.BEND_KEY_HEADER, true},
        };

        for (var i = 0; i < songModel.section.Length; i++)
        {
            var section = songModel.section[i];
            for (var j = 0; j < section.keys.Length; j++)
            {
                var type = (KeyType) section.keys[j].type;

                // Played types are a bitmask where type n is bit n-1, e.g. type 3 is tested
                // against mask 4, so a mask of 5 (binary 101) counts it as played.
                var played = (_contexts.userState.keyTypesPlayed.value >> ((int)type - 1) & 1) == 1;
                if (filterTypes.ContainsKey(type) && !keyTypes.ContainsKey(type) && !played)
                {
                    keyTypes[type] = true;
                }
            }
        }

        if (keyTypes.Count > 0)
        {
            // The parameter is attached before Panel() so the panel entity carries it.
            var e = _contexts.ui.CreateEntity();
            var dict = new Dictionary<string, object>();
            dict["keyTypes"] = keyTypes;
            e.AddUiParameter(dict);
            _contexts.ui.Panel("Ui/BattleUI/BattleGuidePanel", e);
        }
    }
}
