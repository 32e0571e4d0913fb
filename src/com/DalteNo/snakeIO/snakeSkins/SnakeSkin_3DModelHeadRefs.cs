/*
 * Exposes a head model's mesh renderer so ApplySkin can read its material.
 */
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.snakeSkins
{
    public class SnakeSkin_3DModelHeadRefs : MonoBehaviour
    {
        public MeshRenderer headMeshRenderer;

    }
}
