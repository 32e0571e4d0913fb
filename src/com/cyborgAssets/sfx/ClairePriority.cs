/*
 * Integer priorities where a higher number outranks a lower one when passed to
 * ClaireSFX.TryPlayImportantSFX. FLAG equals LOW, HIGHSCORE equals MEDIUM, and NEW_CHARACTER
 * equals MILLION.
 */
namespace Assets.com.cyborgAssets.sfx
{
    public class ClairePriority
    {

		public const int FLAG = 10;
		public const int HIGHSCORE = 20;
		public const int NEW_CHARACTER = 1000000;
        public const int LOW = 10;
        public const int MEDIUM = 20;
        public const int HIGH = 30;
        public const int VERY_HIGH = 40;
		public const int MILLION = 1000000;

    }
}
