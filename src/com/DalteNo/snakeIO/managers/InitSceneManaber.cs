using Assets.com.cyborgAssets.events;
using Assets.com.cyborgAssets.sceneManagement;
using DG.Tweening;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.managers
{
    /// <summary>
    /// goes to battle scene initially so splash scen√© is played  first, I used this manager before I discoverd splash dscreen exists after all
    /// </summary>
    public class InitSceneManaber : MonoBehaviour
    {
        public int targetIndex = 1;

        // Use this for initialization
        void Start()
        {
            // Frame rate is set after the load request; the load is requested before this line
            // runs.
            SceneManagerCyborg.LoadScene(targetIndex);
            Application.targetFrameRate = 60;
        }
    }
}
