/*
 * Component with no members; adding it to an object changes no behaviour.
 */
using Assets.com.cyborgAssets.events;
using Assets.com.cyborgAssets.sceneManagement;
using DG.Tweening;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.managers
{
    public class FirstEverSceneManager : MonoBehaviour
    {
    }
}
