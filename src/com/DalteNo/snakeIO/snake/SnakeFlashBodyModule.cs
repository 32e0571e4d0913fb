/*
 * Flashes a snake's body white and back. FlashSnakeBodyWhite sets body parts from index 1 up to
 * the cap to whiteMaterial and schedules FlashBack on the shared timer. FlashBack restores the
 * skin module's body material and, while flashCount is below numberOfFlashes, schedules the next
 * white flash. The two methods alternate until the count is reached, then the count resets.
 */
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.snake
{
    public class SnakeFlashBodyModule : MonoBehaviour
    {
        public Material whiteMaterial;

        public SnakeRefsCore snakeRefsCore;

        public int maxBodyPartsToFlash = 100;
        [Header("Public for debug")]
        [Header("Test")]
        public SnakeBodyPart testSnakeBodyPart;

        Timer timer;
        /// <summary>
        /// Completed white-and-back cycles in the current sequence. Set back to zero after the last
        /// one.
        /// </summary>
        int flashCount;
        bool isFlashing;

        public float flashDuration = .145f;
        public float flashBackDuration = .145f;
        public int numberOfFlashes = 1;

        [EditorButton]
        void ET_KeepBodyWhite()
        {
            testSnakeBodyPart.bodyMeshRenderer.material = whiteMaterial;
        }

        [EditorButton]
        void ET_ChangeColor()
        {
            var material = testSnakeBodyPart.bodyMeshRenderer.material;
            material.color = Random.ColorHSV();
            testSnakeBodyPart.bodyMeshRenderer.material = material;
        }

        [EditorButton]
        public void FlashSnakeBodyWhite()
        {
            var snakeBodyParts = snakeRefsCore.snakeModule.snakeBodyParts;
            // A snake with fewer than two parts has no body to flash.
            if (snakeBodyParts.Count < 2) { return; }
            var firstBodyPart = snakeBodyParts[1];
            // Returns early when the body has no renderer or the skin module has no material to
            // restore.
            if (firstBodyPart.bodyMeshRenderer == null || snakeRefsCore.snakeSkinModule.bodyPartMaterial == null) { return; }
            isFlashing = true;
            SnakeBodyPart bodyPart;
            // For example, with a cap of 100 and 250 parts, parts 1 to 99 turn white.
            int bodyPartsCount = Mathf.Min(snakeBodyParts.Count, maxBodyPartsToFlash);
            for (int i = 1; i < bodyPartsCount; i++)
            {
                bodyPart = snakeBodyParts[i];
                bodyPart.bodyMeshRenderer.material = whiteMaterial;
            }

            // Cancelling first means a new flash restarts the white duration instead of adding a
            // second timer.
            Timer.Cancel(timer);
            timer = Timer.Register(flashDuration, FlashBack, null, false, false, this);
        }

        public void FlashBack()
        {
            var snakeBodyParts = snakeRefsCore.snakeModule.snakeBodyParts;
            SnakeBodyPart bodyPart;
            int bodyPartsCount = Mathf.Min(snakeBodyParts.Count, maxBodyPartsToFlash);
            for (int i = 1; i < bodyPartsCount; i++)
            {
                bodyPart = snakeBodyParts[i];
                bodyPart.bodyMeshRenderer.material = snakeRefsCore.snakeSkinModule.bodyPartMaterial;
            }
            flashCount++;

            // With numberOfFlashes set to 2: white, back (count 1), white again, back (count 2,
            // reset to 0). The default of 1 gives a single flash.
            if (flashCount < numberOfFlashes)
            {
                timer = Timer.Register(flashBackDuration, FlashSnakeBodyWhite, null, false, false, this);
            }
            else
            {
                flashCount = 0;
            }
        }
    }
}
