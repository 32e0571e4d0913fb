/*
 * Editor buttons for testing snake movement while the game plays; each public action first refuses
 * to run outside play mode. Most buttons walk ManagersRefs.instance.snakesList and change one
 * setting on each snake: length, body part parenting, body part rigidbodies and their kinematic
 * flag, the body part interpolation method or the update loop. Body part loops start at index 1,
 * so the first entry of each list is never touched. The kinematic toggles expect a Rigidbody on
 * every such part, so AddBodyPartsRigidBodies must run before them.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.com.DalteNo.snakeIO.managers;
using Assets.com.cyborgAssets.packs.ioPack.eat;
using Assets.com.DalteNo.snakeIO.snake;

namespace Assets.com.DalteNo.snakeIO.trailer.profiling
{
    public class MovementProfiler_SnakerIO : MonoBehaviour
    {
        [Header("Editor only")]
        public TrailerRefs trailerRefs;

        [Tooltip("Only applied when pressing ProfileSnakesMovement")]
        public int targetEnergyCount;

        /// <summary>
        /// Written to every snake's maxLength and used as the number of growth calls per snake.
        /// </summary>
        public int maxLength = 150;

        [EditorButton]
        public void ProfileSnakesMovement()
        {
            if (!Application.isPlaying)
            {
                Debug.LogError("Game not playing, will return");
                return;
            }

            SetEnergyCount(targetEnergyCount);

            var snakes = ManagersRefs.instance.snakesList;

            for (int i = 0; i < snakes.Count; i++)
            {
                SnakeRefsCore snake = snakes[i];
                snake.snakeSizeModule.maxLength = maxLength;
                for (int j = 0; j < maxLength; j++)
                {
                    snake.snakeSizeModule.IncreaseSizAndLengthUsingPoints(snake.snakeSizeModule.pointsPerPiece * 2);

                }
            }
        }

        /// <summary>
        /// Raising the minimum only writes the new value; lowering it also recycles all current
        /// energy and writes the value again afterwards. Example: 300 to 100 recycles everything
        /// and leaves a minimum of 100, while 100 to 300 recycles nothing.
        /// </summary>
        private void SetEnergyCount(int newCount)
        {
            int oldCount = ManagersRefs.instance.EnergySpawnManager.minimumEnergyCount;

            if (newCount < 0) newCount = 0;
            ManagersRefs.instance.EnergySpawnManager.minimumEnergyCount = newCount;
            if (newCount < oldCount)
            {
                TrailerRefs.instance.trailerManager.EnergyRecycleAll();
                ManagersRefs.instance.EnergySpawnManager.minimumEnergyCount = newCount;
            }
        }

        [EditorButton]
        public void EnableRootBodyParts()
        {
            if (!Application.isPlaying)
            {
                Debug.LogError("Game not playing, will return");
                return;
            }

            var snakes = ManagersRefs.instance.snakesList;

            for (int i = 0; i < snakes.Count; i++)
            {
                SnakeRefsCore snake = snakes[i];
                List<Transform> bodyParts = snake.snakeModule.bodyParts;

                for (int j = 1; j < bodyParts.Count; j++)
                {
                    bodyParts[j].SetParent(null, true);
                }
            }
        }

        [EditorButton]
        public void DisableRootBodyParts()
        {
            if (!Application.isPlaying)
            {
                Debug.LogError("Game not playing, will return");
                return;
            }

            var snakes = ManagersRefs.instance.snakesList;

            for (int i = 0; i < snakes.Count; i++)
            {
                SnakeRefsCore snake = snakes[i];
                List<Transform> bodyParts = snake.snakeModule.bodyParts;

                for (int j = 1; j < bodyParts.Count; j++)
                {
                    bodyParts[j].SetParent(snake.snakeSizeModule.transform, true);
                }
            }
        }

        [EditorButton]
        public void RemoveBodyPartsRigidBodies()
        {
            if (!Application.isPlaying)
            {
                Debug.LogError("Game not playing, will return");
                return;
            }

            var snakes = ManagersRefs.instance.snakesList;

            for (int i = 0; i < snakes.Count; i++)
            {
                SnakeRefsCore snake = snakes[i];
                List<SnakeBodyPart> bodyParts = snake.snakeModule.snakeBodyParts;

                for (int j = 1; j < bodyParts.Count; j++)
                {
                    Rigidbody rb = bodyParts[j].GetComponent<Rigidbody>();
                    if (rb != null)
                    {
                        Destroy(rb);
                    }
                }
            }
        }

        [EditorButton]
        public void AddBodyPartsRigidBodies()
        {
            if (!Application.isPlaying)
            {
                Debug.LogError("Game not playing, will return");
                return;
            }

            var snakes = ManagersRefs.instance.snakesList;

            for (int i = 0; i < snakes.Count; i++)
            {
                SnakeRefsCore snake = snakes[i];
                List<SnakeBodyPart> bodyParts = snake.snakeModule.snakeBodyParts;

                for (int j = 1; j < bodyParts.Count; j++)
                {
                    Rigidbody rb = bodyParts[j].GetComponent<Rigidbody>();
                    if (rb == null)
                    {
                        rb = bodyParts[j].gameObject.AddComponent<Rigidbody>();
                        rb.isKinematic = true;
                        rb.useGravity = false;
                    }
                }
            }
        }

        [EditorButton]
        public void SetKinematicBodyParts()
        {
            if (!Application.isPlaying)
            {
                Debug.LogError("Game not playing, will return");
                return;
            }

            Debug.LogFormat("Will set kinematic");
            var snakes = ManagersRefs.instance.snakesList;

            for (int i = 0; i < snakes.Count; i++)
            {
                SnakeRefsCore snake = snakes[i];
                List<SnakeBodyPart> bodyParts = snake.snakeModule.snakeBodyParts;

                for (int j = 1; j < bodyParts.Count; j++)
                {
                    Rigidbody rb = bodyParts[j].GetComponent<Rigidbody>();
                    rb.isKinematic = true;
                }
            }
        }

        [EditorButton]
        public void SetNonKinematic()
        {
            if (!Application.isPlaying)
            {
                Debug.LogError("Game not playing, will return");
                return;
            }

            Debug.LogFormat("Will set Non kinematic");
            var snakes = ManagersRefs.instance.snakesList;

            for (int i = 0; i < snakes.Count; i++)
            {
                SnakeRefsCore snake = snakes[i];
                List<SnakeBodyPart> bodyParts = snake.snakeModule.snakeBodyParts;

                for (int j = 1; j < bodyParts.Count; j++)
                {
                    Rigidbody rb = bodyParts[j].GetComponent<Rigidbody>();
                    rb.isKinematic = false;
                }
            }
        }

        [EditorButton]
        public void MoveByTransform()
        {
            if (!Application.isPlaying)
            {
                Debug.LogError("Game not playing, will return");
                return;
            }

            Debug.LogFormat("Will Move By Transform");
            var snakes = ManagersRefs.instance.snakesList;

            for (int i = 0; i < snakes.Count; i++)
            {
                SnakeRefsCore snake = snakes[i];
                snake.snakeModule.lerpBodyPartsMethod = LerpBodyPartsMethod.transform;
            }
        }

        [EditorButton]
        public void MoveByRigidbodyPosition()
        {
            if (!Application.isPlaying)
            {
                Debug.LogError("Game not playing, will return");
                return;
            }

            Debug.LogFormat("Will Move By rigidbodyPosition");
            var snakes = ManagersRefs.instance.snakesList;

            for (int i = 0; i < snakes.Count; i++)
            {
                SnakeRefsCore snake = snakes[i];
                snake.snakeModule.lerpBodyPartsMethod = LerpBodyPartsMethod.rigidbodyPosition;
            }
        }


        [EditorButton]
        public void MoveByRigidbodyMovePosition()
        {
            if (!Application.isPlaying)
            {
                Debug.LogError("Game not playing, will return");
                return;
            }

            Debug.LogFormat("Will Move By rigidbodyMovePosition");
            var snakes = ManagersRefs.instance.snakesList;

            for (int i = 0; i < snakes.Count; i++)
            {
                SnakeRefsCore snake = snakes[i];
                snake.snakeModule.lerpBodyPartsMethod = LerpBodyPartsMethod.rigidbodyMovePosition;
            }
        }


        [EditorButton]
        public void UseUpdate()
        {
            if (!Application.isPlaying)
            {
                Debug.LogError("Game not playing, will return");
                return;
            }

            Debug.LogFormat("Will use update");
            var snakes = ManagersRefs.instance.snakesList;

            for (int i = 0; i < snakes.Count; i++)
            {
                SnakeRefsCore snake = snakes[i];
                snake.snakeController.updateMethodType = SnakeController.UpdateMethodEnum.update;
            }
        }


        [EditorButton]
        public void UseFixedUpdate()
        {
            if (!Application.isPlaying)
            {
                Debug.LogError("Game not playing, will return");
                return;
            }

            Debug.LogFormat("Will use Fixed Update");
            var snakes = ManagersRefs.instance.snakesList;

            for (int i = 0; i < snakes.Count; i++)
            {
                SnakeRefsCore snake = snakes[i];
                snake.snakeController.updateMethodType = SnakeController.UpdateMethodEnum.fixedUpdate;
            }
        }

        [EditorButton]
        public void EnergyStaticEnable()
        {
            EnergyStaticSet(true);
        }

        [EditorButton]
        public void EnergyStaticDisable()
        {
            EnergyStaticSet(false);
        }
        /// <summary>
        /// Spawns 1000 energies at Vector3.zero with the flag set, sets the same flag on the
        /// energies that existed before, then calls EatObjectActions and DisableObject on each of
        /// those older ones. Every object tagged IOEatableObject must carry an IOEatableObject
        /// component.
        /// </summary>
        public void EnergyStaticSet(bool newIsStatic)
        {
            if (!Application.isPlaying)
            {
                Debug.LogError("Game not playing, will return");
                return;
            }

            // The tagged objects are collected before spawning, so the 1000 energies spawned below
            // are not in this array; each gets the flag as it spawns.
            GameObject[] energies = GameObject.FindGameObjectsWithTag("IOEatableObject");
            for (int i = 0; i < 1000; i++)
            {
                ManagersRefs.instance.EnergySpawnManager.SpawnEnergyRandomShape(Vector3.zero, false).gameObject.isStatic = newIsStatic;
            }
            for (int i = 0; i < energies.Length; i++)
            {
                energies[i].isStatic = newIsStatic;

            }
            // Runs after the flag loop, so the older energies are already flagged when they are
            // eaten and disabled.
            for (int i = 0; i < energies.Length; i++)
            {
                IOEatableObject eatableObject = energies[i].GetComponent<IOEatableObject>();
                eatableObject.EatObjectActions();
                eatableObject.DisableObject();

            }
        }
    }

}
