using Assets.com.DalteNo.snakeIO.managers;
using Assets.com.DalteNo.snakeIO.snakeAI;
using Assets.com.DalteNo.snakeIO.snakeSkins;
using Assets.DalteNo.snakeIO.snake;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.snake
{
    /// <summary>
    /// The hub on a snake's root object (tag "Player", beside SnakeController): who plays the snake
    /// and the references to all of its modules, so every module reaches the others through it.
    /// <para>
    /// The head is created at run time by SnakeModule.Start, which fills snakeHeadModule and
    /// snakeHeadVFX; SnakeSkinModule fills snakeSkin_3DModelHeadRefs and bodyPrefab.
    /// </para>
    /// </summary>
    public class SnakeRefsCore : MonoBehaviour
    {
        [Header("Player")]
        public PlayerType playerType;

        [Header("Modules")]
        public SnakeController snakeController;
        public SnakeModule snakeModule;
        public SnakeModule_MoveHeadOnly snakeModule_MoveHeadOnly;
        public SnakeSizeModule snakeSizeModule;
        public IOPlayerData ioPlayerData;
        public SnakeDestroyerModule SnakeDestroyerModule;
        public SnakeKillModule snakeKillModule;
        public SnakeAIModule snakeAIModule;
        public TimelineModule timelineModule;
        public SnakeSkinModule snakeSkinModule;
        public SnakeOutlineModule snakeOutlineModule;
        public SnakeArrowController snakeArrowController;

        [Header("VFX")]
        public SnakeVFXModule snakeVFXModule;
        public SnakeEatingVFX snakeEatingVFX;
        public SnakeFlashBodyModule snakeFlashBodyModule;

        [Header("Prefabs")]
        public GameObject headPrefab;
        [Tooltip("Set by SnakeSkinModule when a skin is applied; new body parts are made from it")]
        public GameObject bodyPrefab;

        [Header("Transforms")]
        [Tooltip("The mouth-opening trigger (SnakeHeadVFXTrigger); turned with the head")]
        public Transform openHeadTriggerTransform;
        [Tooltip("Moved by the trailer timeline; a snake in Timeline mode follows it")]
        public Transform timelinePoint;

        [Header("Managers")]
        public ManagersRefs managersRefs;

        [Header("Auto - set at run time")]
        public SnakeHeadModule snakeHeadModule;
        public SnakeHeadVFX snakeHeadVFX;
        public SnakeSkin_3DModelHeadRefs snakeSkin_3DModelHeadRefs;

        #region unity
        /// <summary>
        /// The local player's snake registers itself as ManagersRefs.localPlayer.
        /// </summary>
        void Awake()
        {
            if (IsLocalPlayer())
            {
                ManagersRefs refs = managersRefs != null ? managersRefs : ManagersRefs.instance;
                if (refs != null)
                {
                    refs.localPlayer = this;
                }
            }
        }
        #endregion

        public bool IsLocalPlayer()
        {
            return playerType == PlayerType.LocalPlayer;
        }

        public bool IsAI()
        {
            return playerType == PlayerType.AI;
        }

        /// <summary>
        /// Turns this snake into an AI snake steered by its SnakeAIModule. Meant right after the
        /// snake is instantiated, before its Start, so the AI gets its random skin and name there.
        /// </summary>
        [EditorButton]
        public void MakeItAI()
        {
            playerType = PlayerType.AI;

            if (snakeController != null)
            {
                snakeController.movementType = SnakeController.MovementTypeEnum.AI;
            }
        }
    }
}
