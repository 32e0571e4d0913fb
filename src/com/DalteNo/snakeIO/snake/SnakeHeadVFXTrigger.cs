/*
 * Keeps a trigger volume on the head position every frame and asks the head VFX to open the jaw
 * when something enters it.
 */
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.snake
{
    public class SnakeHeadVFXTrigger : MonoBehaviour
    {
        public SnakeRefsCore snakeRefsCore;


        private void LateUpdate()
        {
            if (snakeRefsCore.snakeHeadModule == null) return;

            // LateUpdate runs after movement, so the trigger matches the head position for this
            // frame.
            transform.position = snakeRefsCore.snakeHeadModule.transform.position;
        }

        private void OnTriggerEnter(Collider other)
        {

            Debug.Log($"************** opening head");
            if (snakeRefsCore.snakeHeadModule == null) return;

            // This only opens the jaw; the component never calls CloseSnakeHead.
            snakeRefsCore.snakeHeadVFX.OpenSnakeHead(other);

        }

    }
}
