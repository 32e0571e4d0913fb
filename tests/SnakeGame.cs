using System.Linq;
using Assets.com.DalteNo.snakeIO.managers;
using Assets.com.DalteNo.snakeIO.snake;
using UnityEngine;

namespace Tests
{
    /// <summary>The snake game as the tests drive it: its managers, the local snake, a round under way.</summary>
    public static class SnakeGame
    {
        public static ManagersRefs Refs
        {
            get { return ManagersRefs.instance; }
        }

        public static SnakeRefsCore Local
        {
            get { return Refs.localPlayer; }
        }

        public static SnakeRefsCore AI(int i)
        {
            return Refs.snakesList.First(s => s.name == "AI" + i);
        }

        public static Transform Head(SnakeRefsCore snake)
        {
            return snake.snakeHeadModule.transform;
        }

        /// <summary>
        /// The start scene, the game loaded, Play pressed and the countdown over; the local snake,
        /// unable to lose unless asked, is put back in the south of the arena heading north.
        /// </summary>
        public static Play Round(bool canLose = false)
        {
            Play play = new Play("Start");
            Random.InitState(5);
            play.Do("frames 2");
            Local.SnakeDestroyerModule.losingEnabled = canLose;
            play.Do("click NewMenuPlayButton", "seconds 3.1");
            Local.snakeModule.MoveSnakeToImmediate(new Vector3(0f, 0f, -22f));
            Head(Local).rotation = Quaternion.identity;
            return play;
        }

        /// <summary>Lets the local snake lose and runs its head into a living AI's body.</summary>
        public static void KillLocal(Play play)
        {
            Local.SnakeDestroyerModule.losingEnabled = true;
            SnakeRefsCore killer = Refs.snakesList.First(s => s.IsAI() && !s.SnakeDestroyerModule.isDestroyed);
            Local.snakeModule.MoveSnakeToImmediate(killer.snakeModule.bodyParts[2].position);
            play.Do("frames 3");
        }
    }
}
