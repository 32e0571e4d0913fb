/*
 * Describes one ground look: its type, the camera background colour, whether water shows, and the
 * colour, texture or scene object that GroundSkinsModule.ActivateSkin applies. Each skin also
 * carries the energy skin group applied with it. A missing group pauses the editor in Awake and is
 * replaced in Start by the default from ManagersRefs. GroundSkinEvents holds a static event raised
 * after each skin change.
 */
using UnityEngine;
using System;
using Assets.com.DalteNo.snakeIO.energy;

namespace Assets.com.DalteNo.snakeIO.groundSkins
{
    public class GroundSkin : MonoBehaviour
    {
        [Header("Color to keep snakes visible")]
        public enums.ColorsEnum colorToPreventVisibility;

        //=================================================================================

        [Header("Energy")]
        public EnergySkinGroupSO energySkinGroupSO;
        //======================================================================


        public GroundTypesEnum groundType;
        public Color cameraColor3;

        /// <summary>
        /// Used by every type except GameObject, which switches this skin's own object instead.
        /// </summary>
        [Header("Required for non game object type")]
        public GameObject groundReference;
        public Material materialReference;

        [Header("Colr type params")]
        public Color color;

        [Header("Texture type params")]
        public Texture texture;
        public Vector2 textureTiling;

        [Header("Common")]
        public bool waterEnabled = true;

        [Header("Colr with texture type params")]
        public string note = "Uses color & texture parameters";

        void Awake()
        {
            if (energySkinGroupSO == null)
            {
                Debug.LogError("No energy group is selected, select an energy group - gameObject = " + gameObject.name);
                // Debug.Break pauses play mode in the editor so the missing group gets noticed;
                // Start still falls back to the default afterwards.
                Debug.Break();
            }
        }

        void Start()
        {
            if (energySkinGroupSO == null)
            {
                Debug.LogError("No energy group is selected, will use default one - " + gameObject.name);
                energySkinGroupSO = managers.ManagersRefs.instance.defaultEnergySkinGroup;
            }

        }
    }

    public class GroundSkinEvents
    {
        public static event Action GroundSkinChanged;

        [EditorButton]
        public static void LaunchGroundSkinChanged()
        {
            // The null check avoids invoking the event when it has no subscribers.
            if (GroundSkinChanged != null)
            {
                GroundSkinChanged();
            }
        }
    }
}
