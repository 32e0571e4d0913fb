/*
 * Gathers the controls used while recording a trailer of the snake game: RecrodingActions switches
 * many game systems into a recording state, and the other public methods toggle snake outlines,
 * ground skins and their colours, thumb trackers, score-up texts and the local player's scale.
 * Most methods first call UpdateManagersRefs, so they read ManagersRefs.instance afresh instead of
 * relying on Start. Start stores the local player's starting maxScale for ScalePlayerReset. The
 * ground colour text is kept in whiteGroundColor and persisted in PlayerPrefs under
 * "CreativeColor".
 */
namespace Assets.com.DalteNo.snakeIO.trailer.calraVo
{
    using Assets.com.cyborgAssets.gui.oneMethod.snakeIO;
    using Assets.com.cyborgAssets.ioGames.crown;
    using Assets.com.cyborgAssets.score.olScore;
    using Assets.com.DalteNo.snakeIO.groundSkins;
    using Assets.com.DalteNo.snakeIO.managers;
    using Assets.com.DalteNo.snakeIO.snake;
    using UnityEngine;
    using Assets.com.cyborg3dParty.offscreenIndicator;
    using UnityEngine.UI;

    public class CalraVoDashboard : MonoBehaviour
    {
        /// <summary>
        /// Source of the trailer manager and of the timeline manager whose whiteOutlineEnabled flag
        /// the outline methods set.
        /// </summary>
        public TrailerRefs trailerRefs;
        /// <summary>
        /// RecrodingActions hides it by setting its colour to clear; the object itself stays
        /// active.
        /// </summary>
        public Image srDebuggerButton;

        /// <summary>
        /// These two skins belong to this component, not to the ground skins module; the colour
        /// methods edit them directly and pass them to ActivateSkin.
        /// </summary>
        public GroundSkin groundPolyWhite;
        public GroundSkin whiteStripes;

        /// <summary>
        /// Filled by UpdateManagersRefs; null until that first runs.
        /// </summary>
        ManagersRefs managersRefs;
        TrailerManager trailerManager;

        /// <summary>
        /// Starting maxScale of the local player's snake, read once in Start; ScalePlayerReset
        /// writes it back.
        /// </summary>
        float scaleMaxStart;

        private void Start()
        {
            // Must run first because the next line reads managersRefs.localPlayer.
            UpdateManagersRefs();

            scaleMaxStart = managersRefs.localPlayer.snakeSizeModule.maxScale;
        }

        /// <summary>
        /// Re-reads both references on every call; trailerManager comes from trailerRefs, so
        /// trailerRefs must be assigned.
        /// </summary>
        void UpdateManagersRefs()
        {
            managersRefs = ManagersRefs.instance;
            trailerManager = trailerRefs.trailerManager;
        }

        /// <summary>
        /// Puts the game into its recording state in one call: game and FPS GUI on, local player
        /// unable to lose, default and random ground skin switching off, arrow on, crown, highscore
        /// and achievement notifications off, offscreen indicator off and hidden, premium on and
        /// the banner bar hidden.
        /// </summary>
        [EditorButton]
        public void RecrodingActions()
        {
            UpdateManagersRefs();

            trailerRefs.trailerManager.GUIFPSCounterToggleSpecific(true);
            trailerRefs.trailerManager.GUIGameToggleSpecific(true);

            srDebuggerButton.color = Color.clear;
            trailerRefs.trailerManager.ToggleLocalPlayerLosingEnabledForce(false);

            managersRefs.groundSkinsManager.disableDefaultSkinSystem = true;
            managersRefs.groundSkinsManager.disableRandomSkinSystem = true;

            trailerManager.ArrowToggleSpecific(true);

            managersRefs.scoreBoardManagerSnakeIO.disableCrownSystem = true;

            // The null check covers the case where no crown instance has been active yet; only the
            // last active one is hidden.
            if (CrownModuleCyborg.lastActiveInstance != null)
            {
                CrownModuleCyborg.lastActiveInstance.gameObject.SetActive(false);
            }

            OLScoreManager.instance.showTopNotificationOnHighscore = false;
            managersRefs.shopItems.autoShowAchievementTopNotification = false;

            managersRefs.scoreBoardManagerSnakeIO.enableOffscreenIndicator = false;
            managersRefs.scoreBoardManagerSnakeIO.CancelUpdateTimer__________TrailerONLY();
            OffScreenIndicatorCyborg.instance.Hide();

            // EnablePremium runs only when IsPremium reports false.
            if (!VoodooSauce.IsPremium())
            {
                VoodooSauce.EnablePremium();
            }

            OMGUI_SnakeIO_BannerAdBlackBar.instance.HideGUI();
        }

        [EditorButton]
        public void LosingEnabledToggle()
        {
            trailerRefs.trailerManager.ToggleLocalPlayerLosingEnabled();
        }

        #region White outline enable
        [EditorButton]
        public void WhiteOutlineEnable()
        {
            // The timeline flag and every snake currently in snakesList are set; snakes added to
            // the list later are not touched here.
            trailerRefs.timelineManagerTrailerSnakeIO.whiteOutlineEnabled = true;
            foreach (var xSnake in ManagersRefs.instance.snakesList)
            {
                xSnake.snakeOutlineModule.EnableAndTryAddOutline();
            }
        }

        [EditorButton]
        public void WhiteOutlineDisable()
        {
            trailerRefs.timelineManagerTrailerSnakeIO.whiteOutlineEnabled = false;
            foreach (var xSnake in ManagersRefs.instance.snakesList)
            {
                xSnake.snakeOutlineModule.DisableOutline();
            }
        }
        #endregion

        #region White ground
        [EditorButton]
        public void GroundSkinNext()
        {
            UpdateManagersRefs();

            // Both step methods drop the white skin first and then step through the module's
            // skins.
            GroundWhiteDeActivate();
            managersRefs.groundSkinsModule.ActivateNextSkin();
        }

        [EditorButton]
        public void GroundSkinPrevious()
        {
            UpdateManagersRefs();

            GroundWhiteDeActivate();
            managersRefs.groundSkinsModule.ActivatePreviousSkin();
        }

        [EditorButton]
        public void GroundWhiteActivate()
        {
            UpdateManagersRefs();

            // The white skin is owned by the ground skins module, unlike groundPolyWhite and
            // whiteStripes.
            managersRefs.groundSkinsModule.ActivateSkin(managersRefs.groundSkinsModule.white);
        }

        [EditorButton]
        public void GroundWhiteDeActivate()
        {
            UpdateManagersRefs();

            managersRefs.groundSkinsModule.DeactivateSkin(managersRefs.groundSkinsModule.white);
        }

        public float GroundWhite_RedGet()
        {
            UpdateManagersRefs();

            return managersRefs.groundSkinsModule.white.color.r;
        }

        public float GroundWhite_GreenGet()
        {
            UpdateManagersRefs();

            return managersRefs.groundSkinsModule.white.color.g;
        }

        public float GroundWhite_BlueGet()
        {
            UpdateManagersRefs();

            return managersRefs.groundSkinsModule.white.color.b;
        }

        public void GroundWhite_RedSet(float newRed)
        {
            UpdateManagersRefs();

            // Color is a struct, so a copy is edited and written back whole. ActivateSkin then
            // makes the edited white skin the active one, even if another skin was showing. Values
            // are not clamped; Unity colour channels normally run from 0 to 1.
            Color fixColor = managersRefs.groundSkinsModule.white.color;
            fixColor.r = newRed;
            managersRefs.groundSkinsModule.white.color = fixColor;

            managersRefs.groundSkinsModule.ActivateSkin(managersRefs.groundSkinsModule.white);
        }

        public void GroundWhite_GreenSet(float newGreen)
        {
            UpdateManagersRefs();

            // Same copy, edit and write-back as GroundWhite_RedSet, on the green channel.
            Color fixColor = managersRefs.groundSkinsModule.white.color;
            fixColor.g = newGreen;
            managersRefs.groundSkinsModule.white.color = fixColor;

            managersRefs.groundSkinsModule.ActivateSkin(managersRefs.groundSkinsModule.white);
        }

        public void GroundWhite_BlueSet(float newBlue)
        {
            UpdateManagersRefs();

            // Same copy, edit and write-back as GroundWhite_RedSet, on the blue channel.
            Color fixColor = managersRefs.groundSkinsModule.white.color;
            fixColor.b = newBlue;
            managersRefs.groundSkinsModule.white.color = fixColor;

            managersRefs.groundSkinsModule.ActivateSkin(managersRefs.groundSkinsModule.white);
        }

        [EditorButton]
        public void GroundPolyWhiteActivate()
        {
            UpdateManagersRefs();

            managersRefs.groundSkinsModule.ActivateSkin(groundPolyWhite);
        }

        public float GroundPolyWhite_RedGet()
        {
            UpdateManagersRefs();

            return groundPolyWhite.color.r;
        }

        public float GroundPolyWhite_GreenGet()
        {
            UpdateManagersRefs();

            return groundPolyWhite.color.g;
        }

        public float GroundPolyWhite_BlueGet()
        {
            UpdateManagersRefs();

            return groundPolyWhite.color.b;
        }

        public void GroundPolyWhite_RedSet(float newRed)
        {
            UpdateManagersRefs();

            // Works like GroundWhite_RedSet but on groundPolyWhite; activating it switches the
            // ground to this skin.
            GroundSkin xSkin = groundPolyWhite;
            Color fixColor = xSkin.color;
            fixColor.r = newRed;
            xSkin.color = fixColor;

            managersRefs.groundSkinsModule.ActivateSkin(xSkin);
        }
        public void GroundPolyWhite_GreenSet(float newGreen)
        {
            UpdateManagersRefs();

            GroundSkin xSkin = groundPolyWhite;
            Color fixColor = xSkin.color;
            fixColor.g = newGreen;
            xSkin.color = fixColor;

            managersRefs.groundSkinsModule.ActivateSkin(xSkin);
        }
        public void GroundPolyWhite_BlueSet(float newBlue)
        {
            UpdateManagersRefs();

            GroundSkin xSkin = groundPolyWhite;
            Color fixColor = xSkin.color;
            fixColor.b = newBlue;
            xSkin.color = fixColor;

            managersRefs.groundSkinsModule.ActivateSkin(xSkin);
        }

        public void GroundWhiteStripesActivate()
        {
            UpdateManagersRefs();

            managersRefs.groundSkinsModule.ActivateSkin(whiteStripes);
        }

        /// <summary>
        /// Set by the first GroundWhiteColorAllGet, which is when the saved colour is read and
        /// applied.
        /// </summary>
        bool didLoadColor;
        /// <summary>
        /// Colour text as last passed to GroundWhiteColorAllSet, with or without '#'; also the
        /// fallback when PlayerPrefs has no saved value.
        /// </summary>
        string whiteGroundColor = "00" + "00" + "00";

        /// <summary>
        /// The first call loads "CreativeColor" and applies it through GroundWhiteColorAllSet, so
        /// this getter recolours all three skins once. Example: a saved "#ff8800" is returned and
        /// applied to the three skins; later calls return whiteGroundColor without reading
        /// PlayerPrefs.
        /// </summary>
        public string GroundWhiteColorAllGet()
        {
            UpdateManagersRefs();

            string result = whiteGroundColor;

            if (!didLoadColor)
            {
                result = PlayerPrefs.GetString("CreativeColor", result);
                GroundWhiteColorAllSet(result);

                didLoadColor = true;
            }

            return result;
        }

        /// <summary>
        /// Accepts hex with or without '#': "ff8800" becomes "#ff8800" before parsing, and empty
        /// input becomes "#", which does not parse. whiteGroundColor keeps the text as passed even
        /// when parsing fails; only a parsed colour is applied and saved.
        /// </summary>
        public void GroundWhiteColorAllSet(string newColorString)
        {
            UpdateManagersRefs();

            whiteGroundColor = newColorString;

            if (newColorString.Length == 0 || newColorString[0] != '#')
            {
                newColorString = "#" + newColorString;
            }

            Color xColor;
            bool didParse = ColorUtility.TryParseHtmlString(newColorString, out xColor);

            if (didParse)
            {
                managersRefs.groundSkinsModule.white.color = xColor;
                groundPolyWhite.color = xColor;
                whiteStripes.color = xColor;

                // The colour goes to all three skins at once, and lastSelectedSkin is re-activated
                // after the change.
                managersRefs.groundSkinsModule.ActivateSkin(managersRefs.groundSkinsModule.lastSelectedSkin);

                // Saved with the '#', so a later load already has the prefix.
                PlayerPrefs.SetString("CreativeColor", newColorString);
            }
        }
        #endregion

        #region Thumb tracker
        public void ThumbTrackerEnabled(bool newActiveState)
        {
            if (newActiveState)
            {
                ThumbTracker_Cyborg.instance.ShowGUI();
            }
            else
            {
                ThumbTracker_Cyborg.instance.HideGUI();
            }
        }

        [EditorButton]
        public void ETestTrackLocalPlayer()
        {
            // Shortcut for enabling the character tracker on the local player.
            CharacterThumbTrackerEnabled(true);
        }
        public void CharacterThumbTrackerEnabled(bool enabled)
        {
            UpdateManagersRefs();

            if (enabled)
            {
                // Tracks the local player's head transform, so ManagersRefs must have a local
                // player when enabling.
                CharacterThumbTracker_Cyborg.instance.ShowGUI(managersRefs.localPlayer.snakeHeadModule.transform);
            }
            else
            {
                CharacterThumbTracker_Cyborg.instance.HideGUI();
            }
        }
        #endregion

        #region GUI
        public void EnergyScoreUpEnabled(bool enabled)
        {
            UpdateManagersRefs();

            // Sets the flag on the local player's head collision only; other snakes keep theirs.
            managersRefs.localPlayer.snakeHeadModule.snakeHeadCollision.energyScoreUpGUIEnabled = enabled;
        }

        public void KillScoreUpEnabled(bool enabled)
        {
            UpdateManagersRefs();

            // There is no separate flag: disabling stores an empty message, and enabling always
            // restores "Kill +1", not any earlier text.
            if (enabled)
            {
                managersRefs.scoreUpManagerSnakerIO.killMessage = "Kill +1";
            }
            else
            {
                managersRefs.scoreUpManagerSnakerIO.killMessage = string.Empty;
            }
        }

        #endregion

        #region Player scale
        [EditorButton]
        public void ScalePlayerAdd()
        {
            UpdateManagersRefs();

            managersRefs.localPlayer.snakeSizeModule.TrailerONLY_IncreaseScaleAndSpeedParameters();
        }
        [EditorButton]
        public void ScalePlayerReset()
        {
            UpdateManagersRefs();

            // The reset runs first, then maxScale is set to the value from Start, so whatever
            // maxScale the reset leaves is overwritten.
            managersRefs.localPlayer.snakeSizeModule.ResetSnakeSizeAndAllParamsAndPoints();
            managersRefs.localPlayer.snakeSizeModule.maxScale = scaleMaxStart;
        }
        #endregion
    }

}
