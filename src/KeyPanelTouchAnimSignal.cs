/*
 * Signal carrying a 1-based lane and a loop flag for touch effects.
 */
using deVoid.Utils;

public class KeyPanelTouchAnimSignal : ASignal<int, bool>
{
   
}
