using System;

namespace Assets.com.DalteNo.snakeIO.managers.usedTo
{
    /// <summary>
    /// What UsedToManager_PlayerTurnSpeed saves under its uniqueID: whether the player was already
    /// playing with the old turn speed.
    /// </summary>
    [Serializable]
    public class UsedToManager_PlayerTurnSpeed_Data
    {
        public bool isPlayerUsedToOldSpeed;
    }
}
