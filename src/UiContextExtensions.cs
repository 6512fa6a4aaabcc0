/*
 * Creates UI entities by adding components only; the Add and Remove systems then place them in the
 * UI tree. Panels and toasts are parented to the UI root, panels also get an empty child list for
 * popups, and popups are left for AddPopupSystem to parent. The close helpers mark entities
 * destroyed so the Remove systems detach them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class UiContextExtensions
{
    public static void Toast(this UiContext context, string message)
    {
        var e = context.CreateEntity();
        e.AddUIType(UiType.TOAST);
        e.isVisible = true;
        e.AddMessage(message);
        e.AddAsset("Ui/Misc/Toast");
        e.AddParent(context.uIRootEntity.id.value);
    }

    public static void Panel(this UiContext context, string uiPath, UiEntity entity = null)
    {
        // A caller-supplied entity may carry extra components such as UiParameter, but must not
        // already have the ones added here.
        UiEntity e = entity ?? context.CreateEntity();

        e.AddUIType(UiType.PANEL);
        e.isVisible = true;
        e.AddAsset(uiPath);
        e.AddParent(context.uIRootEntity.id.value);
        e.AddChildren(new List<int>());
    }

    public static void Popup(this UiContext context, string uiPath, UiEntity entity = null)
    {
        UiEntity e = entity ?? context.CreateEntity();

        e.AddUIType(UiType.POPUP);
        e.isVisible = true;
        e.AddAsset(uiPath);
    }

    public static void MsgBox(this UiContext context, UiEntity entity)
    {
        Contexts.sharedInstance.ui.Popup("Ui/Misc/MsgBoxView", entity);
    }

    public static void ClosePanels(this UiContext context, int count=1)
    {
        List<int> children = context.uIRootEntity.children.value;
        for (int i = 0; i < count; i++)
        {
            // Closes from the top down, e.g. count 2 with children [4, 8, 12] marks 12 then 8; it
            // stops early if fewer exist.
            int idx = children.Count - 1 - i;
            if (idx < 0)
            {
                break;
            }
            context.GetEntityWithId(children[idx]).isDestroyed = true;
        }
    }

    public static UiEntity GetTopPanel(this UiContext context)
    {
        List<int> children = context.uIRootEntity.children.value;
        if (children.Count <= 0)
        {
            return null;
        }
        return context.GetEntityWithId(children[children.Count - 1]);
    }

    public static void CloseAllPopup(this UiContext context)
    {
        UiEntity panel = context.GetTopPanel();
        if (panel != null)
        {
            List<int> children = panel.children.value;
            // Marking destroyed does not change the list here, since RemovePopupSystem detaches
            // the popups later.
            foreach (var child in children)
            {
                context.GetEntityWithId(child).isDestroyed = true;
            }
        }
    }

}
