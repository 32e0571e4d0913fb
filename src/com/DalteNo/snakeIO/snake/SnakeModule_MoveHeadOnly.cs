/*
 * Moves the body while only the head travels. The head's travelled distance builds up, and each
 * time it reaches spawnDistance the tail piece is teleported just ahead of the neck and moved to
 * index 1 in both body lists. Between those jumps the neck copies the head's rotation and the tail
 * slerps toward the piece before it. This needs at least two pieces in both lists.
 */
using Assets.com.DalteNo.snakeIO.managers;
using Assets.com.DalteNo.snakeIO.snakeSkins;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.snake
{

    public class SnakeModule_MoveHeadOnly : MonoBehaviour
    {

        public SnakeRefsCore snakeRefsCore;
        [Header("Public for debug")]
        [SerializeField]
        float headMovedDistanceTotal;

        /// <summary>
        /// Not serialized by Unity; it is set in Awake and again by ApplySkinParams.
        /// </summary>
        [System.NonSerialized] public float spawnDistanceAwake;

        [Header("Updated by SizeModule")]
        public float spawnDistance = 1f;
        public float spawnDistanceIncrement = 0.1f;
        /// <summary>
        /// Multiplies Speed for the tail's catch-up step.
        /// </summary>
        public float lastBodyPartSpeedScaler = 1.5f;

        


        void Awake()
        {
            spawnDistanceAwake = spawnDistance;
        }


        public void UpdateBodyPartsTransform(Vector3 translationHeadMoved)
        {


            float spawningDistance = spawnDistance;

            float translationHeadMovedMag = translationHeadMoved.magnitude;
            // == keep track of how much the head has moved
            headMovedDistanceTotal += translationHeadMovedMag;

            Transform snakeHeadTransform = snakeRefsCore.snakeModule.GetHead();

            // == rotate second body part - might need tweeting in future
            SnakeBodyPart secondBodyPart = snakeRefsCore.snakeModule.snakeBodyParts[1];
            // Index 1 is the neck. With exactly two pieces the neck is also the tail, so that
            // piece is both rotated here and moved below.
            secondBodyPart.transform.rotation = snakeHeadTransform.rotation;

            //  ======= move last bodyPart - imitate secondLast body part - tail follower


            SnakeBodyPart lastBodyPart = snakeRefsCore.snakeModule.snakeBodyParts[snakeRefsCore.snakeModule.snakeBodyParts.Count - 1];
            

            // == lerp from last body part toward second last body part
            float speedScaler = snakeRefsCore.snakeModule.Speed * lastBodyPartSpeedScaler;
            // Example: Speed 10 × 1.5 = 15, and 0.0167 / 0.25 × 15 ≈ 1.0, which is capped to 0.5,
            // so the tail covers at most half the gap each call.
            float t = (Time.smoothDeltaTime / snakeRefsCore.snakeModule.minDistanceToHead) * speedScaler;
            if (t > 0.5f)
            {
                t = 0.5f;
            }
            Transform curBodyPart = lastBodyPart.transform;
            Transform prevBodyPart = snakeRefsCore.snakeModule.snakeBodyParts[snakeRefsCore.snakeModule.snakeBodyParts.Count - 2].transform;


            Vector3 prevBodyPartPosAndY = prevBodyPart.position;
            prevBodyPartPosAndY.y = 0;


            Vector3 lastBodyPartPosition = Vector3.Slerp(curBodyPart.position, prevBodyPartPosAndY, t);
            Quaternion lastBodyRotation = Quaternion.Slerp(curBodyPart.rotation, prevBodyPart.rotation, t);

            curBodyPart.SetPositionAndRotation(lastBodyPartPosition, lastBodyRotation);



            // At most one piece is recycled per call, even if the total has passed several
            // multiples of spawnDistance. Example: at 0.167 per frame with a spawnDistance of 1, a
            // recycle happens after six frames and 0.002 is carried over.
            if (headMovedDistanceTotal >= spawningDistance)
            {
                Vector3 secondBodyPartPos = secondBodyPart.transform.position;

                Vector3 headPos = snakeHeadTransform.position;

                Vector3 dir = headPos - secondBodyPartPos;

                // == imagine a point that is "spawnDistance"(e.g 1 unit) away from the second body part towards the head, this point is where we eill move the imagine the tail
                Vector3 tailNewPosition = secondBodyPartPos + (dir.normalized * spawningDistance);

                lastBodyPart.transform.position = tailNewPosition;



                if(snakeRefsCore.IsLocalPlayer())
                    snakeRefsCore.snakeEatingVFX.FinishBodyPartTweens(lastBodyPart);

                // == move the last body part to be 2nd body part
                snakeRefsCore.snakeModule.bodyParts.RemoveAt(snakeRefsCore.snakeModule.bodyParts.Count - 1);
                snakeRefsCore.snakeModule.snakeBodyParts.RemoveAt(snakeRefsCore.snakeModule.snakeBodyParts.Count - 1);

                snakeRefsCore.snakeModule.bodyParts.Insert(1, lastBodyPart.transform);
                snakeRefsCore.snakeModule.snakeBodyParts.Insert(1, lastBodyPart);


                headMovedDistanceTotal -= spawnDistance;

            }


        }

        /// <summary>
        /// Overwrites both the live spacing and its startup copy with the skin's values.
        /// </summary>
        public void ApplySkinParams(SnakeSkinSO skin)
        {
            spawnDistance = skin.spawnDistance;
            spawnDistanceAwake = skin.spawnDistance;
              spawnDistanceIncrement = skin.spawnDistanceIncrement;

        }
    }
}
