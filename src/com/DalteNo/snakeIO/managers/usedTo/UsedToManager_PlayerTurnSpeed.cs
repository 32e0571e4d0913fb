/*
 * Decides once whether the player counts as a returning player and, if so, gives the local snake
 * the older touch rotation speed. On the first run, when no save entry exists under uniqueID, the
 * highscore decides the flag and the flag is saved at once. Every later run skips that check and
 * keeps the first decision. The data is then loaded from the save, and when the flag is set the
 * rotation speed is pushed to the local player's snake module. StartMine is not a Unity callback,
 * so nothing happens until it is called.
 */
using Assets.com.cyborgAssets.score.olScore;
using MoreMountains.NiceVibrations;
using UnityEngine;

namespace Assets.com.DalteNo.snakeIO.managers.usedTo
{
    public class UsedToManager_PlayerTurnSpeed : MonoBehaviour
    {
        
        public ManagersRefs managersRefs;

        public UsedToManager_PlayerTurnSpeed_Data data;

        [Header("Editor")]
        public bool editorSimulationEnabled = false;
        public bool editorIsFirstRunOfScript = false;
        public bool editorPlayerHasHighscore = false;


        [TextArea]
        public string note = "if first run of script & highscore > 1, then he is saved as used to";

        [TextArea]
        public string note1 = "if first run of script & no highscore, then he is saved as NOT used to";

        [TextArea]
        public string note2 = "if used to, then change his rotation speed";

        [TextArea]
        public string note3 = "if NOT used to, then do nothing";


		/// <summary>
		/// Save key for this class's data. Its existence is what marks the first run as done, so
		/// changing it makes every player be classified again.
		/// </summary>
		public string uniqueID = "UsedToManager_PlayerTurnSpeed";

        /// <summary>
        /// Rotation speed applied only to players flagged as used to the old speed.
        /// </summary>
        public float usedTo_playerTouchRotationSpeed = 500;


		[EditorButton]
        public void StartMine()
        {
            ////////////////////////////////////////////
            ////set as used to or not used to
            if(FirstRunOfScript())
            {
                Debug.LogFormat("First run of script, will check if player has highscore");
                if(PlayerHasHighscore())
                {
                    data.isPlayerUsedToOldSpeed = true;
                    Debug.LogFormat("have set player as used to old values ( old player )");
                }
                else
                {
                    data.isPlayerUsedToOldSpeed = false;
                    Debug.LogFormat("have set player as NOT used to the old values ( new player )");
                }
                SaveData();
            }
            /////////////////////////////////////////

            LoadData();

            // LoadData runs just before this, so on the first run this reads back the value just
            // saved, and on later runs the saved value replaces whatever the inspector held.
            if (data.isPlayerUsedToOldSpeed)
            {
                managersRefs.localPlayer.snakeModule.SetTouchRotationSpeed(usedTo_playerTouchRotationSpeed);
                Debug.LogFormat("player is used to old values, updated his turn speed");
            }
            else
            {
                Debug.LogFormat("player is not used to old values, did nothing");
            }
        }

        #region methods
        public bool FirstRunOfScript()
        {
            bool containsKey = BayatGames.SaveGameFree.SaveGame.Exists(uniqueID);
            if (containsKey)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public bool PlayerHasHighscore()
        {
            bool hasHighscore = false;
            // The test is strictly greater than 1, so a highscore of exactly 1 counts as a new
            // player.
            if(OLScoreManager.instance.Highscore > 1)
            {
                hasHighscore = true;
            }
            return hasHighscore;
        }

        #endregion

        #region manage data
        [EditorButton]
        public void LoadData()
        {
            // With no saved entry, the data field keeps its inspector values.
            bool containsKey = BayatGames.SaveGameFree.SaveGame.Exists(uniqueID);
            if (containsKey)
            {
                data = BayatGames.SaveGameFree.SaveGame.Load<UsedToManager_PlayerTurnSpeed_Data>(uniqueID);
            }
        }

        [EditorButton]
        public void SaveData()
        {
            BayatGames.SaveGameFree.SaveGame.Save<UsedToManager_PlayerTurnSpeed_Data>(uniqueID, data);
        }

        #endregion
    }

}
