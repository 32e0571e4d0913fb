using System;

namespace Assets.com.DalteNo.snakeIO.managers.usedTo
{
    /// <summary>
    /// What UsedToModule saves under its uniqueID: whether the player was already playing before
    /// the new values came.
    /// </summary>
    [Serializable]
    public class UsedToModuleData
    {
        public bool isPlayerUsedToOldValues;
    }
}
