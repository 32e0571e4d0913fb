/*
 * Reusable version of the returning-player check that reports its result through two UnityEvents
 * instead of acting itself. On the first run under uniqueID, a highscore above 1 marks the player
 * as used to old values and any lower score marks them as not, and the flag is saved at once;
 * later runs only load it. After loading, exactly one of usedToEvent or notUsedToEvent is invoked,
 * so the reaction itself is wired in the inspector. Nothing runs until StartMine is called.
 */
using Assets.com.cyborgAssets.score.olScore;
using UnityEngine;
using UnityEngine.Events;

namespace Assets.com.DalteNo.snakeIO.managers.usedTo
{
    public class UsedToModule : MonoBehaviour
    {
        public UsedToModuleData data;

        /// <summary>
        /// Invoked when the saved flag is true; notUsedToEvent is invoked otherwise.
        /// </summary>
        public UnityEvent usedToEvent;
        public UnityEvent notUsedToEvent;

        [Header("Editor")]
        public bool editorSimulationEnabled = false;

        public bool editorIsFirstRunOfScript = false;
        public bool editorPlayerHasHighscore = false;


        [TextArea]
        public string note = "if first run of script & highscore > 1, then he is saved as used to";

        [TextArea]
        public string note1 = "if first run of script & no highscore, then he is saved as NOT used to";


        [TextArea]
        public string note2 = "if used to, then invoke UsedToActions";

        [TextArea]
        public string note3 = "if NOT used to, then invoke NOTUsedToActions";


        /// <summary>
        /// Save key for this instance. Each instance needs its own, since two modules sharing a key
        /// would share one first-run decision and one saved flag.
        /// </summary>
        public string uniqueID = "NotSet";


        [EditorButton]
        public void StartMine()
        {
            // Debug.Break pauses play mode in the editor so the unset key is noticed. The method
            // itself keeps running with the placeholder key.
            if (uniqueID == "NotSet")
            {
                Debug.LogError("Unique id not set");
                Debug.Break();
            }
            ////////////////////////////////////////////
            ////set as used to or not used to
            if (FirstRunOfScript())
            {
                Debug.LogFormat("{0} - First run of script, will check if player has highscore *********************************", uniqueID);
                if (PlayerHasHighscore())
                {
                    data.isPlayerUsedToOldValues = true;
                    Debug.LogFormat("{0} - have set player as used to old values ( old player ) *********************************", uniqueID);
                }
                else
                {
                    data.isPlayerUsedToOldValues = false;
                    Debug.LogFormat("{0} - have set player as NOT used to the old values ( new player ) *********************************", uniqueID);
                }
                SaveData();
            }
            /////////////////////////////////////////

            LoadData();

            // This is reached after LoadData, so on the first run it holds the value just saved
            // and on later runs the stored one.
            if (data.isPlayerUsedToOldValues)
            {
                usedToEvent.Invoke();
                Debug.LogFormat("{0} - player is used to old values, invoked UsedToEvent *********************************", uniqueID);
            }
            else
            {
                notUsedToEvent.Invoke();
                Debug.LogFormat("{0} - player is not used to old values, invoked - NOT - UsedToEvent *********************************", uniqueID);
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
            // A highscore of exactly 1 counts as no highscore.
            if (OLScoreManager.instance.Highscore > 1)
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
            bool containsKey = BayatGames.SaveGameFree.SaveGame.Exists(uniqueID);
            if (containsKey)
            {
                // Replaces the whole data object; without a saved entry, the inspector values
                // stay.
                data = BayatGames.SaveGameFree.SaveGame.Load<UsedToModuleData>(uniqueID);
            }
        }

        [EditorButton]
        public void SaveData()
        {
            BayatGames.SaveGameFree.SaveGame.Save<UsedToModuleData>(uniqueID, data);
        }

        #endregion
    }
}
