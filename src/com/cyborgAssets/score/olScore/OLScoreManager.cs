/*
 * Keeps the current score and highscore, loads and saves them through SaveGame under the keys
 * OLHighScore and OLScore, and raises OLScoreEvents when they change. AddPoints and SetScore raise
 * OnUpdateScore and then check for a new highscore. Highscore sound, vibration and notification
 * play only for the first highscore while isNewHighscoreInScene is false. They also require
 * okToShowNewHighscoreFX, which Awake sets only when a positive highscore was loaded and the score
 * was below it. A score can be carried into the next scene through
 * ContinueAfterSceneLoadFromScore, whose static values the next manager applies in Start.
 */
using Assets.com.cyborgAssets.cyborgSettings;
using Assets.com.cyborgAssets.gui.oneMethod;
using BayatGames.SaveGameFree;
using UnityEngine;

namespace Assets.com.cyborgAssets.score.olScore
{
	public class OLScoreManager : MonoBehaviour
	{
		public static OLScoreManager instance  = null;
		[Tooltip("Only sets the static ref to this instance")]
		public bool isSingleton = true;

		[SerializeField]
		long _score;
		[SerializeField]
		long _highscore;

		[Tooltip("saves the score in addition to highscore - you have to manually call Save()")]
		public bool saveNormalScore;

		[Tooltip("used by the coins to multiply their points")]
		public int pointsLevelMultiplier = 1;
		[Header("Params")]
		public bool isNewHighscoreInScene;
		public bool okToShowNewHighscoreFX;
		public bool playSFXOnHighscore;
		public AudioSource highscoreAudioSource;
		public bool vibrateOnHighscore;
		public bool showTopNotificationOnHighscore;
		public long testHighscore;

		public long Score{get{ return _score ; }}

		public long Highscore
		{ 
			get
			{
				return _highscore;
			}
		}

		[System.NonSerialized] public bool isDataLoaded;


		static bool _scoreToContinueFromActivated;
		/// <summary>
		/// Static so the values outlive the manager that set them and reach the next scene's
		/// manager.
		/// </summary>
		static int _scoreToContinueFrom;
		public void ContinueAfterSceneLoadFromScore(int scoreToContinueFrom)
		{
			_scoreToContinueFrom = scoreToContinueFrom;
			_scoreToContinueFromActivated = true;
		}

		void Awake ()
		{
			// The last Awake of a manager with isSingleton set wins.
			if (isSingleton) instance = this;
			// Passing true skips loading if this manager already loaded its data.
			LoadAllData(true);

			//internal low score manager
			if (Highscore > 0) okToShowNewHighscoreFX = true;

			//block SFX if highscore is zero and player is beating it for the first time
			if (Score >= Highscore) okToShowNewHighscoreFX = false;
		}

		void Start ()
		{
			if(_scoreToContinueFromActivated)
			{
				SetScore(_scoreToContinueFrom);
				// Cleared so that a later manager does not apply the same score again.
				_scoreToContinueFrom = 0;
				_scoreToContinueFromActivated = false;
			}
		}

		public long AddPoints(long pointsToAdd)
		{
			// For example, score 40 plus 5 gives 45. If the highscore was 42, it becomes 45 in
			// TryUpdateHighScore.
			_score += pointsToAdd;
			OLScoreEvents.LaunchOnUpdateScore(_score);
			TryUpdateHighScore();
			return _score;
		}

		public void SetScore(long newScore)
		{
			_score = newScore;
			OLScoreEvents.LaunchOnUpdateScore(_score);
			TryUpdateHighScore();
		}

		bool TryUpdateHighScore()
		{
			// Strictly greater, so matching the highscore does not count as a new one.
			if (_score > _highscore)
			{
				if (!isNewHighscoreInScene && okToShowNewHighscoreFX)
				{
					if (playSFXOnHighscore)
						highscoreAudioSource .Play();

					if (vibrateOnHighscore)
					{
						if(CyborgSettings .isVibrationOn)
							Handheld.Vibrate();
					}

					if(showTopNotificationOnHighscore)
					OneMethodGUITopNotification .instance.ShowNotification(2, null ,"New Highscore !");
				}

				// Changed in memory only; it is stored on disk by SaveAllData or
				// SaveHighScoreOnly.
				_highscore = _score;
				isNewHighscoreInScene = true;
				OLScoreEvents.LaunchOnNewHighScore(_highscore);
				return true;
			}
			return false;
		}

		[EditorButton]
		public void LoadAllData(bool onlyFirstTime)
		{
			// isDataLoaded belongs to this manager, so a later call on it keeps the data in memory
			// while a manager of a later scene loads the saved data.
			if (onlyFirstTime && isDataLoaded)
				return;

			isDataLoaded = true;

			// Reset first so a missing save key leaves the highscore at 0 instead of a leftover
			// value.
			_highscore = 0;
			if (SaveGame.Exists("OLHighScore"))
			{
				_highscore = SaveGame.Load<long>("OLHighScore", 0);
			}

			// When saveNormalScore is off, the in-memory score is left untouched.
			if (saveNormalScore)
			{
				_score = 0;
				if (SaveGame.Exists("OLScore"))
				{
					_score = SaveGame.Load<long>("OLScore", 0);
				}
			}

			// Lets score GUIs show the freshly loaded value.
			OLScoreEvents.LaunchOnUpdateScore(_score);
		}

		[EditorButton]
		public void SaveAllData()
		{
			SaveGame.Save<long>("OLHighScore", _highscore);

			if (saveNormalScore)
			{
				SaveGame.Save<long>("OLScore", _score);
			}
		}

		[EditorButton]
		public void SaveHighScoreOnly()
		{
			SaveGame.Save<long>("OLHighScore", _highscore);
		}

		[EditorButton]
		public void RemoveSavedScoreOnly()
		{
			SaveGame.Delete("OLScore");
		}

		[EditorButton]
		public void RemoveSavedHighscoreOnly_CAREFUL_CAREFUL_PLAYTEST_ONLY_METHOD()
		{
			SaveGame.Delete("OLHighScore");
			// Also cleared in memory, so the next TryUpdateHighScore compares against 0.
			_highscore = 0;
		}

		[EditorButton]
		void ETest_Set_Save_testHighscore ()
		{
			// If testHighscore exceeds the highscore, SetScore raises the highscore, and that
			// value is then written to disk.
			SetScore(testHighscore);
			SaveHighScoreOnly();
		}
	}
}
