/*
 * Resolves what a snake's head touched. OnTriggerEnter switches on the other collider's tag.
 * Touching another live snake's front head, back head or body part destroys this snake and credits
 * the other. An eatable object is consumed: its points are added and its art is tweened into the
 * head and then disabled, with the popup, vibration, pulse and particles gated by flags and by
 * whether this is the local player. OnCollisionEnter forwards only contacts on the front collider
 * into the same path.
 */
using Assets.com.cyborgAssets.gui.oneMethod;
using Assets.com.cyborgAssets.ioGames.crown;
using Assets.com.cyborgAssets.packs.ioPack.eat;
using Assets.com.DalteNo.snakeIO.managers;
using DG.Tweening;
using UnityEngine;


namespace Assets.com.DalteNo.snakeIO.snake
{
    public class SnakeHeadCollision : MonoBehaviour
    {
        [Header("Test")]
        public Transform testPoint;
        public Transform testInversePointChild;
        public Transform[] testCollsionPointVisualizers;
        public Collider testCollider;
        public bool breakOnTriggerEnter;
        public bool breakOnLocalPlayerLoss;
        /// <summary>
        /// Hold time passed to the score popup in the eat case.
        /// </summary>
        public float stillDuration;

        public Transform frontHeadPoint;
        public Collider headFrontCollider;

        [Header("Depricated")]
        public bool breakOnCollisionStay;

        public SnakeHeadModule snakeHeadModule;

        public bool logCollisionDetails;
        public bool logIsPointOver;
        public bool visualizeIsPointOver;

        [Header("Eating energy pulse vfx")]
        public bool eatingEnergyPulseEnabled = true;
        public bool eatingEnergyPulseOnlyLocalPlayer = true;

        [Header("Energy VFX")]
        public float energyTweenDuration = 0.1f;
        public float energyTweenTargetScale = 0.25f;
        public bool energyScoreUpGUIEnabled = true;
        public Vector3 scoreUpViewportPosition = new Vector3(0.5f, 0.75f, 10f);
        public Vector3 deltaMovement = new Vector3(0, 1, 0);
        public float duration = 0.5f;

        [Header("Energy particles")]
        public bool emitCollectEnergyParticles = true;
        public bool emitCollectEnergyParticlersOnlyLocalPlayer = true;
        public Color collectEnergyParticlesColor = Color.yellow;

        void OnTriggerEnter(Collider other)
        {
            var otherTag = other.tag;
            var snakeDestroyerModule = snakeHeadModule.snakeRefsCore.SnakeDestroyerModule;
            // A destroyed snake ignores every contact, food included, until it is placed again.
            if (snakeDestroyerModule.isDestroyed) { return; }

            switch (otherTag)
            {
                case "HeadFrontCollider":
                    {
                        var headCollider = other.GetComponent<SnakeHeadFrontCollider>();
                        // Contact with this snake's own colliders is ignored. A destroyed other
                        // snake is also skipped, so in a head-on touch the first trigger processed
                        // kills one snake and the other snake's check finds it already destroyed.
                        if (headCollider.snakeRefsCore == snakeHeadModule.snakeRefsCore) { break;  }
                        if (headCollider.snakeRefsCore.SnakeDestroyerModule.isDestroyed) { break; }
                        snakeHeadModule.snakeRefsCore.SnakeDestroyerModule.DestroySnakeAndRespawnPlayerActions(true, headCollider.snakeRefsCore);
                        break;
                    }
                // Same rule as the front collider: this snake dies and the owner of the touched
                // collider gets the kill.
                case "HeadBackCollider":
                    {
                        var headBackCollider = other.GetComponent<SnakeHeadBackCollider>();
                        if (headBackCollider.snakeRefsCore == snakeHeadModule.snakeRefsCore) { break; }
                        if (headBackCollider.snakeRefsCore.SnakeDestroyerModule.isDestroyed) { break; }

                        snakeHeadModule.snakeRefsCore.SnakeDestroyerModule.DestroySnakeAndRespawnPlayerActions(true, headBackCollider.snakeRefsCore);

                        break;
                    }
                case "SnakeBodyPart":
                    {
                        var bodyPart = other.GetComponent<SnakeBodyPart>();
                        // Running into another snake's body kills the runner and credits the
                        // body's owner.
                        if (bodyPart.snakeRefsCore == snakeHeadModule.snakeRefsCore) { break; }
                        if (bodyPart.snakeRefsCore.SnakeDestroyerModule.isDestroyed) { break; }

                        snakeHeadModule.snakeRefsCore.SnakeDestroyerModule.DestroySnakeAndRespawnPlayerActions(true, bodyPart.snakeRefsCore);

                        break;
                    }
                case "IOEatableObject":
                    {
                        // DisableObject is called from the move tween's completion,
                        // energyTweenDuration after the eat, so the art stays visible while it
                        // flies to energyTweenToPoint.
                        var eatable = other.GetComponent<IOEatableObject>();
                        eatable.EatObjectActions();

                        long points = eatable.points;
                        snakeHeadModule.snakeRefsCore.ioPlayerData.AddPoints(points, true);

                        eatable.artTransform.DOMove(snakeHeadModule.energyTweenToPoint.position, energyTweenDuration).OnComplete(() => 
                        {
                            eatable.DisableObject();
                        });

                        eatable.artTransform.DOScale(new Vector3(energyTweenTargetScale, energyTweenTargetScale, energyTweenTargetScale), energyTweenDuration);

                        if (snakeHeadModule.snakeRefsCore.playerType == PlayerType.LocalPlayer)
                        {
                            if (energyScoreUpGUIEnabled)
                            {
                                // Shows the points as "+N" at a fixed viewport position; for
                                // example, 25 points shows "+25".
                                OneMethodGUIScoreUpCanvas.instance.ShowScoreUpViewPort(scoreUpViewportPosition, string.Empty, "+" + points.ToString(), deltaMovement, duration, stillDuration, false);
                            }

                            ManagersRefs.instance.vibrationManagerSnakeIO.CollectEnergyVibrate();
                        }

                        // With the only-local flag on, AI snakes get no pulse. With it off, every
                        // snake pulses.
                        if (eatingEnergyPulseEnabled)
                        {
                            if (eatingEnergyPulseOnlyLocalPlayer)
                            {
                                if (snakeHeadModule.snakeRefsCore.IsLocalPlayer())
                                {
                                    snakeHeadModule.snakeRefsCore.snakeEatingVFX.PlayEatingVFX();
                                }
                            }
                            else
                            {
                                snakeHeadModule.snakeRefsCore.snakeEatingVFX.PlayEatingVFX();
                            }
                        }

                        //VFX EMIT HERE
                        if (emitCollectEnergyParticles)
                        {
                            // Emitted when the only-local flag is off or this is the local player.
                            if (!emitCollectEnergyParticlersOnlyLocalPlayer || snakeHeadModule.snakeRefsCore.playerType == PlayerType.LocalPlayer)
                            {
                                ManagersRefs.instance.vFXParticlesManager.SnakeIO_CollectEnergy.Emit(snakeHeadModule.dustParticlesPoint.position,collectEnergyParticlesColor);
                            }
                        }

                        // Pauses the editor after each eat; deaths don't trigger it.
                        if (breakOnTriggerEnter)
                        {
                            Debug.Break();
                        }

                        break;
                    }
            }
        }

        void OnCollisionEnter(Collision collision)
        {
            // Only the first contact point is checked, and only contacts on headFrontCollider
            // count. The other collider's tag then decides the outcome, exactly as for a trigger.
            if (collision.contacts[0].thisCollider != headFrontCollider) { return; }
            OnTriggerEnter(collision.collider);
        }

        [EditorButton]
        void TestOnTriggerEnter()
        {
            // Runs the trigger logic against testCollider.
            OnTriggerEnter(testCollider);
        }
    }
}
