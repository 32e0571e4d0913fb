using System.Collections.Generic;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.energy
{
    /// <summary>
    /// Every energy skin group, in the order the trailer and debug buttons step through them.
    /// </summary>
    public class EnergySkinGroupsList : ScriptableObject
    {
        public List<EnergySkinGroupSO> list;
    }
}
