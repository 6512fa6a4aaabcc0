/*
 * Makes its GameObject the UI root: it creates a fresh UI entity, links it to the object, flags it
 * isUIRoot and gives it an empty children list.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.Unity;

namespace Sources.Mono.Views.Ui
{
    public class UIRootView : UnityGameView
    {
        public override void InitializeView(Contexts contexts, IEntity entity)
        {
            _contexts = contexts;
            _entity = contexts.ui.CreateEntity();
            gameObject.Link(_entity);
            ((UiEntity)_entity).isUIRoot = true;
            ((UiEntity)_entity).AddChildren(new List<int>());
        }
    }
}
