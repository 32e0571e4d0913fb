/*
 * Opens and closes the snake head's jaw by tweening a rotation parent through the VFX manager,
 * only for colliders tagged as eatable objects. The isHeadOpen flag keeps the open and close calls
 * alternating.
 */
using Assets.com.DalteNo.boxHit.vfx;
using DG.Tweening;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.snake
{
    public class SnakeHeadVFX : MonoBehaviour
    {
        public Transform snakeHeadRotationParent;

        bool isHeadOpen;


        [EditorButton]
        public void OpenSnakeHead(Collider other)
        {
            if (isHeadOpen) return;

            if (!ShouldOpenHeadFor(other.tag)) return;

            // While a tween on the parent is still running, the request is dropped and isHeadOpen
            // stays unchanged, so the caller must trigger it again later.
            if (DOTween.IsTweening(snakeHeadRotationParent)) return;
                
            Debug.Log($"************opening snake head for tag = {other.tag} ---name = {other.gameObject.name}");
            VFXManager.instance.Rotate_SnakeIO(snakeHeadRotationParent, -60);
            // The flag is set only once the tween has been started.
            isHeadOpen = true;
        }


        [EditorButton]
        public void CloseSnakeHead(Collider other)
        {
            if(!isHeadOpen) return;
            if(!ShouldCloseHeadFor(other.tag)) return;   

            if (DOTween.IsTweening(snakeHeadRotationParent)) return;

            Debug.Log($"Closing snake head for tag = {other.tag} ---name = {other.gameObject.name}");
            VFXManager.instance.Rotate_SnakeIO(snakeHeadRotationParent, 0);
            isHeadOpen =false;
        }

        [EditorButton]
        public void CloseSnakeHead(Collision col)
        {
            // Collision overload that forwards the collider so the same tag and state checks
            // apply.
            CloseSnakeHead(col.collider);
        }

        public bool ShouldOpenHeadFor(string objectTag)
        {
            if (objectTag == "IOEatableObject") return true;


            return false;
        }

        public bool ShouldCloseHeadFor(string objectTag)
        {
            if (objectTag == "IOEatableObject") return true;


            return false;
        }
    }
}
