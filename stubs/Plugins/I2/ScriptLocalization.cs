// Stand-in for I2 Localization's generated ScriptLocalization (Inter Illusion): one property per term the scripts read.
namespace I2.Loc
{
    /// <summary>Each property is the term's translation, or null when the terms file has none (as I2's generated class does).</summary>
    public static class ScriptLocalization
    {
        public static string UI_Loss_NeverGiveUp
        {
            get { return LocalizationManager.GetTranslation("UI_Loss_NeverGiveUp"); }
        }

        public static string UI_Loss_TapToRestart
        {
            get { return LocalizationManager.GetTranslation("UI_Loss_TapToRestart"); }
        }
    }
}
