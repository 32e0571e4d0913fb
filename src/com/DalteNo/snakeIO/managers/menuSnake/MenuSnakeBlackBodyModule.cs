/*
 * Paints the menu snake's head and body black, for example to show a locked skin, and puts the
 * original materials back. Both methods do nothing unless blackSystemEnabled is set. The restore
 * step reads headMaterial and bodyPartMaterial from the snake's skin module, so it brings back
 * whatever skin was applied last.
 */
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.managers.menuSnake
{
    /// <summary>
	/// Description of MenuSnakeBlackBodyModule.
	/// </summary>
	public class MenuSnakeBlackBodyModule : MonoBehaviour
    {
        public MenuSnakeManager menuSnakeManager;
        public bool blackSystemEnabled = false;
        public Material blackMaterial;
        [Header("Tests")]
        public Material testHeadMaterial;
        public Material testBodyMaterial;
        public bool keepSwitchingMaterials = false;

        private Material headMaterial;
        private Material bodyPartMaterial;
        private bool nextIsBlack = true;

        [EditorButton]
        public void SetSnakeMaterialBlack()
        {
            if (!blackSystemEnabled) { return; }

            var refs = menuSnakeManager.snakeRefsCore;
            var bodyParts = refs.snakeModule.snakeBodyParts;

            refs.snakeSkin_3DModelHeadRefs.headMeshRenderer.material = blackMaterial;

            // The loop starts at 1, so snakeBodyParts[0] keeps its material. The head is painted
            // separately through its own renderer.
            for (int i = 1; i < bodyParts.Count; i++)
            {
                var bodyPart = bodyParts[i];

                bodyPart.bodyMeshRenderer.material = blackMaterial;
            }
        }

        [EditorButton]
        public void SetSnakeMaterialOriginal()
        {
            if (!blackSystemEnabled) { return; }

            var refs = menuSnakeManager.snakeRefsCore;
            var bodyParts = refs.snakeModule.snakeBodyParts;

            refs.snakeSkin_3DModelHeadRefs.headMeshRenderer.material = refs.snakeSkinModule.headMaterial;

            // The same range as the black pass, so every renderer painted black is restored.
            for (int i = 1; i < bodyParts.Count; i++)
            {
                var bodyPart = bodyParts[i];

                bodyPart.bodyMeshRenderer.material = refs.snakeSkinModule.bodyPartMaterial;
            }
        }

        public void StoreSnakeMaterials()
        {
        }
    }
}
