/*
 * Groups a timeline asset with per-snake data: one entry for the local player and a list whose
 * index i belongs to the i-th AI snake by aiOrder.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace Assets.com.DalteNo.snakeIO.trailer
{
    [CreateAssetMenu(fileName = "Trailer Snake IO", menuName = "--- Cyborg Assets ---/TimelineSO_SnakeIO", order = 1)]
    public class TimelineSO_SnakeIO : ScriptableObject
    {
        public TimelineAsset timelineAsset;
        public TimelineSnakeSO_SnakerIO localPlayer_TimelineSnakeSO;

        [NotReorderable]
        public List<TimelineSnakeSO_SnakerIO> list;
    }

}
