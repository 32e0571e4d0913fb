/*
 * Copies the inspector colour into the given material's _Color property when the editor button
 * runs; nothing here calls it automatically.
 */
using UnityEngine;
namespace Assets.com.DalteNo.snakeIO.fun
{
    /// <summary>
    /// Modify material color
    /// </summary>
    public class MaterialColor : MonoBehaviour
    {
        public Color color;
        public Material material;
        //-------------------------------------------------------------------------------------------------------------------------

        [EditorButton]
        public void SetMaterialColor()
        {
            material.SetColor("_Color", color);
        }
    }
}
