using System;

namespace Assets.com.cyborgAssets.events
{
    /// <summary>
    /// Static event hub for the game flow: play starts, the game is lost, the level is reset. The
    /// Launch methods do nothing when nobody is subscribed.
    /// </summary>
    public class GameEventsCyborg
    {
        public static event Action StartGamePlay;
        public static event Action<int> LostGame;
        public static event Action ResetLevelState;

        [EditorButton]
        public static void LaunchStartGamePlay()
        {
            if (StartGamePlay != null) { StartGamePlay(); }
        }

        [EditorButton]
        public static void LaunchLostGame(int score)
        {
            if (LostGame != null) { LostGame(score); }
        }

        /// <summary>
        /// Coins, streaks, score labels and the three-window manager go back to their start state.
        /// </summary>
        [EditorButton]
        public static void LaunchResetLevelState()
        {
            if (ResetLevelState != null) { ResetLevelState(); }
        }
    }
}
