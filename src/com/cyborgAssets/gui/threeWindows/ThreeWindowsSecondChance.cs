/*
 * Runs the second-chance countdown by draining timerImage each frame, and forwards rewarded-ad
 * completion with its reward amount to rewardedAdFinishedUnityEvent. The ad subscription lasts
 * from Awake to OnDestroy, so it also fires while the object is disabled.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Assets.com.cyborgAssets.gui.threeWindows
{
    public class ThreeWindowsSecondChance : MonoBehaviour
    {
        [Header("reward the player (ad finished)")]
        public RewardedAdFinishedEvent rewardedAdFinishedUnityEvent;

        [Header("usually, no need to modify this event")]
        public UnityEvent secondChanceTimerFinishedEvent;

        public bool autoResetOnEnable = true;

        public Image timerImage;
        public float timeSeconds = 6.0f;

        void Awake()
        {
            Assets.com.cyborgAssets.ads.AdsWrapperCyborg.OnRewardAdFinished += OnRewardedAdFinished;
        }

        void OnDestroy()
        {
            Assets.com.cyborgAssets.ads.AdsWrapperCyborg.OnRewardAdFinished -= OnRewardedAdFinished;
        }

        void OnRewardedAdFinished(float _reward)
        {
            rewardedAdFinishedUnityEvent.Invoke(_reward);
        }

        void OnEnable()
        {
            if (autoResetOnEnable) { ResetTimer(); }
        }
        void ResetTimer()
        {
            timerImage.fillAmount = 1;
        }

        void Update()
        {
            // Drains 1/timeSeconds per second; with 6 seconds and a 0.5 second frame, fill drops
            // by about 0.083. Once fill reaches zero, the finished event fires every frame while
            // the component stays enabled.
            timerImage.fillAmount -= (1 / timeSeconds) * Time.deltaTime;
            if (timerImage.fillAmount <= 0)
            {
                secondChanceTimerFinishedEvent.Invoke();
            }
        }
    }

    [System.Serializable]
    public class RewardedAdFinishedEvent : UnityEvent<float> { }
}
