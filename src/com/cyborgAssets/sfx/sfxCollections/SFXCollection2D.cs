/*
 * Registry of audio sources for several games, reachable through a static instance set by
 * whichever copy ran Awake last. PlayStairCaseBallReflection picks a staircase shot by level and
 * plays it alongside other sounds through ClaireSFX.
 */
using Assets.com.cyborgAssets.sfx.clairSystem;
using UnityEngine;

namespace Assets.com.cyborgAssets.sfx.sfxCollections
{
	public class SFXCollection2D : MonoBehaviour
	{

		public static SFXCollection2D instance;

		public AudioSource highScore_moveItRight;
		public AudioSource flag_moveItRight;
		public AudioSource newCharacter_moveItRight;
		public AudioSource lose_moveItRight;
		public AudioSource selectCharacter;
		public AudioSource[] staircaseShots_moveItRight;
		
		[Header("Crashy Car")]
		public AudioSource coinCollect_crashyCar;
		public AudioSource carHit_crashyCar;
		public AudioSource carDestruction_crashyCar;

		[Header("Blocks48")]
		public AudioSource blocks48_blockFall;
		public AudioSource blocks48_blockMerge;
		public AudioSource blocks48_1024Explosion;
		public AudioSource blocks48_levelUp;
		public AudioSource blocks48_multiplierUp;
		public AudioSource blocks48_newHighScore;
		public AudioSource blocks48_cantMove;
		public AudioSource blocks48_swap;

		void Awake ()
		{
			instance = this;
		}


		public void PlayStairCaseBallReflection(int level)
		{
			int minlevel = 0;
			int maxlevel = staircaseShots_moveItRight .Length - 1;
			// Out-of-range levels use the nearest shot; with 5 shots, level 7 plays index 4 and
			// level -1 plays index 0.
			level = Mathf .Clamp(level, minlevel, maxlevel);
			ClaireSFX.TryPlayNormalSFXInParallel(staircaseShots_moveItRight [level]);
		}
	}
}
