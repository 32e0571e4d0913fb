/*
 * Adds or updates an outline component on the head mesh, coloured from the selected skin's head
 * outline colour. It can be limited to the local player, and DisableOutline clears the flag and
 * turns off the last outline that was applied.
 */
using Assets.com.DalteNo.snakeIO.snake;
using outlineAssetNamespaceMine;
using UnityEngine;

public class SnakeOutlineModule : MonoBehaviour
{
    public SnakeRefsCore snakeRefsCore;


    Outline outline;

    public bool enableOutline = true;
    public bool enableForLocalPlayerOnly = true;
    public float outlineWidth = 2;
    public Outline.Mode outlineMode = Outline.Mode.OutlineVisible;

    public void EnableAndTryAddOutline()
    {
        enableOutline = true;
        TryAddOutline();
    }

    [EditorButton]
    public void TryAddOutline()
    {
        if (!enableOutline) return;
        // Non-local snakes get no outline while enableForLocalPlayerOnly is set.
        if (enableForLocalPlayerOnly && !snakeRefsCore.IsLocalPlayer()) return;


        // == update/add outline
        Transform headModelTransform = snakeRefsCore.snakeSkin_3DModelHeadRefs.headMeshRenderer.transform;
        Outline headOutline = headModelTransform.GetComponent<Outline>();

        // An existing Outline is reused, so repeated calls do not stack components.
        if (headOutline == null)
            headOutline = headModelTransform.gameObject.AddComponent<Outline>();



        headOutline.OutlineColor = snakeRefsCore.snakeSkinModule.selectedSkin.headOutlineColor;


        headOutline.OutlineWidth = outlineWidth;
        headOutline.OutlineMode = outlineMode;
        headOutline.enabled = true;

        this.outline = headOutline;
    }
    [EditorButton]
    public void DisableOutline()
    {
        enableOutline = false;
        // The enableOutline flag is cleared first, so later TryAddOutline calls do nothing until
        // EnableAndTryAddOutline is used.
        if (outline != null)
            outline.enabled = false;
    }


}
