/*
 * Plain data for one snake in a trailer: animation clip, start pose, trailer skin, a deactivate
 * flag and test values for smoothing, length, max length and speed.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using Assets.com.DalteNo.snakeIO.snakeSkins;

namespace Assets.com.DalteNo.snakeIO.trailer
{
    public class TimelineSnakeSO_SnakerIO : ScriptableObject
    {
        public AnimationClip animationClip;
        public Vector3 position;
        public Vector3 eulerAngles;
        public SnakeSkinSO trailerSkin;
        public bool deactivate;

        [Header("For testing")]
        public string testString;
        public float smoothing = 5;
        public int snakeLength = 60;
        public int maxLength = 60;
        public float snakeSpeed = 12;
    }

}
