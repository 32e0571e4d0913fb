using Assets.com.DalteNo.snakeIO.managers;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.energy
{
    /// <summary>
    /// Puts an energy skin on a pellet by giving its renderers the skin's material. Pooled pellets
    /// keep the last skin they had, so the spawner reapplies one only when it differs.
    /// </summary>
    public class EnergySkinModule : MonoBehaviour
    {
        public EnergyModule energyModule;
        [Tooltip("The renderers that take the skin's material")]
        public Renderer[] renderers;

        public bool autoRefs = true;

        [Header("Public for debug")]
        public EnergySkinSO selectedSkin;

        void Awake()
        {
            if (autoRefs)
            {
                if (energyModule == null)
                {
                    energyModule = GetComponent<EnergyModule>();
                }
                if (renderers == null || renderers.Length == 0)
                {
                    renderers = GetComponentsInChildren<Renderer>(true);
                }
            }
        }

        /// <summary>
        /// Takes the skin of this pellet's level from the group.
        /// </summary>
        public void ApplySkinGroup(EnergySkinGroupSO skinGroup)
        {
            EnergySkinSO skin = ManagersRefs.instance.energySkinManager.GetEnergySkinFromGroup(skinGroup, energyModule.energyLevel);
            ApplySkin(skin);
        }

        [EditorButton]
        public void ApplySkin(EnergySkinSO skin)
        {
            selectedSkin = skin;
            for (int i = 0; i < renderers.Length; i++)
            {
                renderers[i].sharedMaterial = skin.material;
            }
        }

        public void ApplySkinIfDifferent(EnergySkinSO skin)
        {
            if (skin == selectedSkin)
            {
                return;
            }
            ApplySkin(skin);
        }
    }
}
