/*
 * A deVoid signal type that carries a single bool when dispatched.
 */
using deVoid.Utils;

namespace Sources.Mono.Views.Ui.BattleUI
{
    public class LoadVideoSignal : ASignal<bool>
    {
    }
}
