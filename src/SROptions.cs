/*
 * Gathers debug and trailer-recording controls into one shared instance, reached through Current.
 * Its public methods and properties are grouped by Category, and each one forwards to scene
 * objects found through TrailerRefs.instance and ManagersRefs.instance. Many members first call
 * IsDevObjectNull. When TrailerRefs.instance is absent, they return early or report a fallback
 * value. Setters that apply a value then call OnPropertyChanged with the property's name, so a
 * listener on PropertyChanged can re-read it. The nested attributes attach a sort priority, a
 * display label, a numeric range or a step size to members, and only store what they are given.
 */
using System;
using System.ComponentModel;
using Assets.com.cyborgAssets.gui.oneMethod.snakeIO;
using Assets.com.DalteNo.snakeIO;
using Assets.com.DalteNo.snakeIO.groundSkins;
using Assets.com.DalteNo.snakeIO.managers;
using Assets.com.DalteNo.snakeIO.snake;
using Assets.com.DalteNo.snakeIO.trailer;
using Assets.com.DalteNo.snakeIO.trailer.calraVo;
using UnityEngine;

/// <summary>
/// The class holds almost no state of its own: apart from _movementDelay, every member reads and
/// writes live objects through the static instance references, so values shown always reflect the
/// scene at the moment of the call.
/// </summary>
public class SROptions
{
    /// <summary>
    /// Created once when the class is initialized; Current hands back this same object every time.
    /// </summary>
    private static readonly SROptions _current = new SROptions();
    public static SROptions Current => _current;
    
    
    /// <summary>
    /// Keeps a member's sort priority exactly as given. Negative values such as -100 are used
    /// below, and duplicate priorities, for example two preset buttons both at 3, are not rejected
    /// here.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class SortAttribute : Attribute
    {
        public readonly int SortPriority;

        public SortAttribute(int priority)
        {
            this.SortPriority = priority;
        }
    }
    /// <summary>
    /// Holds a label to show in place of a member's name; MovementDelay and the two
    /// recorded-timeline buttons carry one.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class DisplayNameAttribute : Attribute
    {
        public readonly string Name;

        public DisplayNameAttribute(string name)
        {
            this.Name = name;
        }
    }

    /// <summary>
    /// Stores min and max in the order passed, with no check that min is below max.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class NumberRangeAttribute : Attribute
    {
        public readonly double Max;

        public readonly double Min;

        public NumberRangeAttribute(double min, double max)
        {
            this.Min = min;
            this.Max = max;
        }
    }

    /// <summary>
    /// Holds a step size for a numeric property, stored as given.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class IncrementAttribute : Attribute
    {
        public readonly double Increment;

        public IncrementAttribute(double increment)
        {
            this.Increment = increment;
        }
    }

    
    /// <summary>
    /// Raised only through OnPropertyChanged, with this instance and the name of the property that
    /// changed.
    /// </summary>
    public event SROptionsPropertyChanged PropertyChanged;

    /// <summary>
    /// True when TrailerRefs.instance is null. Guarded members use it to avoid dereferencing the
    /// trailer references. It looks at nothing on ManagersRefs.
    /// </summary>
    private bool IsDevObjectNull()
    {
        if(TrailerRefs.instance == null)
        {
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// Switches the snakes to the head-only movement variant through the A/B test object on
    /// ManagersRefs; DisableOnlyHeadMovesMode is its counterpart.
    /// </summary>
    [Category("Only Head Moves")]
    [SROptions.Sort(1)]
    public void EnableOnlyHeadMovesMode()
    {
        ManagersRefs.instance.abTest_OnlyHeadMoves.ChangeSnakesToOnlyHeadMoves();
    }
    
    
    [Category("Only Head Moves")]
    [SROptions.Sort(2)]
    public void DisableOnlyHeadMovesMode()
    {
        ManagersRefs.instance.abTest_OnlyHeadMoves.ChangeSnakesToOnlyHeadMovesDisabled();
    }
    

    [Category("Step 1 - Pause")]
    [EditorButton()]
    public void StartGame_PauseGame()
    {
        // Without the trailer references nothing at all happens, not even hiding the menu.
        if(IsDevObjectNull()) { return; }
        
        OMGuiSnakeIOMainMenu.instance.HideGUI();
        // The round starts at once, as a later start does, so no countdown's end unpauses the
        // snakes after the pauses below.
        MainMenuGUISnakeIO.startWasPressed = true;
        MainMenuGUISnakeIO.instance.StartButtonActions();
        // First pause, applied right after the start actions have run.
        TrailerRefs.instance.trailerManager.PauseGameToggle(true, true);
        // Timer.Register runs the callback once after a 0.15 delay, and the same pause call is
        // repeated then. Whatever the round's start-up does within that interval, the game ends up
        // paused.
        Timer.Register(0.15f, () =>
        {
            TrailerRefs.instance.trailerManager.PauseGameToggle(true, true);
        });
    }
    
    [Category("Skins - Step 2 ")]
    [SROptions.Sort(1)]
    public void SkinPlayerNext()
    {
        if(IsDevObjectNull()) { return; }
        
        // Steps the local player's skin forward; SkinPlayerPrevious steps it back through the same
        // module.
        ManagersRefs.instance.localPlayer.snakeSkinModule.Trailer_NextSkin();
    }
    
    [Category("Skins - Step 2 ")]
    [SROptions.Sort(11)]
    public void SkinPlayerPrevious()
    {
        if(IsDevObjectNull()) { return; }
        
        ManagersRefs.instance.localPlayer.snakeSkinModule.Trailer_PreviousSkin();
    }
    
    [Category("Skins - Step 2 ")]
    [SROptions.Sort(111)]
    public void Skin_AI_Randomize()
    {
        if(IsDevObjectNull()) { return; }
        
        // Automatic trailer skins are switched off before randomizing, so the enemy skins picked
        // here are not replaced by the recorded ones.
        TrailerRefs.instance.timelineManagerTrailerSnakeIO.autoApplyTrailerSkins = false;
        TrailerRefs.instance.trailerManager.SkinsEnemiesRandomize();
    }
    
    [Category("Skins - Step 2 ")]
    [SROptions.Sort(112)]
    public void Skin_AI_EnableRecordedSkins()
    {
        if(IsDevObjectNull()) { return; }
        
        // The only member here that turns automatic trailer skins back on, undoing the switch-off
        // done by Skin_AI_Randomize.
        TrailerRefs.instance.timelineManagerTrailerSnakeIO.autoApplyTrailerSkins = true;
    }
    
    [Category("Ground - Step 3")]
    [SROptions.Sort(1)]
    public void GroundNext()
    {
        if(IsDevObjectNull()) { return; }
        
        // Moves to the next ground skin through the dashboard; GroundPrevious moves back.
        TrailerRefs.instance.calraVoDashboard.GroundSkinNext();
    }
    
    [Category("Ground - Step 3")]
    [SROptions.Sort(2)]
    public void GroundPrevious()
    {
      if(IsDevObjectNull() == true) { return; }
      
        TrailerRefs.instance.calraVoDashboard.GroundSkinPrevious();
    }
    
    [Category("Ground - Step 3 - Custom color ( Green screen )")]
    [SROptions.Sort(1)]
    public void Ground_White_Activate()
    {
        // The three buttons in this category each activate a different white ground style.
        // Set_WhiteGround_HexColor reads and sets the colour those styles use.
        TrailerRefs.instance.calraVoDashboard.GroundWhiteActivate();
    }
    
    [Category("Ground - Step 3 - Custom color ( Green screen )")]
    [SROptions.Sort(2)]
    public void Ground_PolyWhite_Activate()
    {
        TrailerRefs.instance.calraVoDashboard.GroundPolyWhiteActivate();
    }
    
    [Category("Ground - Step 3 - Custom color ( Green screen )")]
    [SROptions.Sort(3)]
    public void Ground_StripesWhite_Activate()
    {
        TrailerRefs.instance.calraVoDashboard.GroundWhiteStripesActivate();
    }
    
    [Category("Ground - Step 3 - Custom color ( Green screen )")]
    [SROptions.Sort(4)]
    public string Set_WhiteGround_HexColor
    {
        get
        {
            // With no trailer references the field shows an empty string.
            if(IsDevObjectNull()) { return string.Empty;}
            
            return TrailerRefs.instance.calraVoDashboard.GroundWhiteColorAllGet();
        }
        set
        {
            if(IsDevObjectNull()) { return;}
            
            // The text is handed to the dashboard unchanged, and any parsing of the hex value
            // happens there. This setter raises no change event.
            TrailerRefs.instance.calraVoDashboard.GroundWhiteColorAllSet(value);
        }
    }
    
    [Category("Energy Skin")]
    [SROptions.Sort(1)]
    public void EnergyNext()
    {
        // Turns the energy skin system off before stepping the skin. Nothing in this class sets
        // the flag back to true, so after either energy button it stays false.
        ManagersRefs.instance.energySkinManager.isSystemEnabled = false;
        ManagersRefs.instance.energySkinManager.Trailer_NextSkin();
    }
    
    [Category("Energy Skin")]
    [SROptions.Sort(2)]
    public void EnergyPrevious()
    {
        ManagersRefs.instance.energySkinManager.isSystemEnabled = false;
        ManagersRefs.instance.energySkinManager.Trailer_PreviousSkin();
    }

    /// <summary>
    /// Backing value for MovementDelay, 7 until changed; it is the only setting stored in this
    /// class itself.
    /// </summary>
    private int _movementDelay = 7;
    [Category("Recorded movement - Step 4")]
    [SROptions.DisplayName("Delay Before Movement")]
    [SROptions.Sort(-1)]
    public int MovementDelay 
    { 
        get { return _movementDelay; }
        // The change event follows the assignment, so a listener reading MovementDelay sees the
        // new value.
        set { _movementDelay = value; OnPropertyChanged("MovementDelay"); }
    }

    [Category("Recorded movement - Step 4")]
    [SROptions.DisplayName("1 - old movement")]
    [SROptions.Sort(0)]
    public void Play_FirstMovement_In5Seconds()
    {
        if(IsDevObjectNull()){ return; }
        
        // Picks the first recorded timeline and starts it after MovementDelay. With the default,
        // StartTimelineWithDelay receives 7.
        TimelineSO_SnakeIO timelineToPlay = TrailerRefs.instance.timelinePlayer.t_1_firstTimeline;
        TrailerRefs.instance.timelineManagerTrailerSnakeIO.StartTimelineWithDelay(MovementDelay,timelineToPlay);
    }
    
    [Category("Recorded movement - Step 4")]
    [SROptions.DisplayName("5 - player kills 5 snakes")]
    [SROptions.Sort(5)]
    public void Play_PlayerKills5Snakes_In5Seconds()
    {
        if(IsDevObjectNull()){ return; }
       
        // Same as the first button, but with the timeline in which the player kills five snakes;
        // both buttons share one delay.
        TimelineSO_SnakeIO timelineToPlay = TrailerRefs.instance.timelinePlayer.t_5_kill5SnakesTimeline;
        TrailerRefs.instance.timelineManagerTrailerSnakeIO.StartTimelineWithDelay(MovementDelay,timelineToPlay);
    }
    
    [Category("Manual Camera")]
    [SROptions.Sort(-100)]
    public void ManualCameraEnable()
    {
        if(IsDevObjectNull()){ return; }
        
        // Switches the dashboard to manual camera control; ManualCameraDisable passes false to the
        // same call.
        TrailerRefs.instance.voodooCameraDashboard.ManualCameraEnabled(true);
    }
    
    [Category("Manual Camera")]
    [SROptions.Sort(100)]
    public void ManualCameraDisable()
    {
        if(IsDevObjectNull()){ return; }
        
        TrailerRefs.instance.voodooCameraDashboard.ManualCameraEnabled(false);
    }
    
    [Category("Manual Camera")]
    [SROptions.Sort(100)]
    public float CameraX
    {
        get
        {
            if(IsDevObjectNull())
            {
                return -1000;
            }
            // Camera data is fetched fresh on every read. X comes from the follow offset, as Z
            // does.
            CameraData_SnakerIO cameraData = TrailerRefs.instance.voodooCameraDashboard.GetCameraData();
            return cameraData.cameraFollowCyborgOffset.x;
        }
        set
        {
            if(IsDevObjectNull()){ return; }
            
            TrailerRefs.instance.voodooCameraDashboard.UpdateManualCameraPositionX(value);
            // Raised after the dashboard update, so a listener re-reading through the getter gets
            // the camera's value rather than the typed one.
            OnPropertyChanged("CameraX");
        }
    }
    
    [Category("Manual Camera")]
    [SROptions.Sort(-99)]
    public float CameraY
    {
        get
        {
            if(IsDevObjectNull())
            {
                return 0;
            }
            CameraData_SnakerIO cameraData = TrailerRefs.instance.voodooCameraDashboard.GetCameraData();
            // Unlike CameraX and CameraZ, which read cameraFollowCyborgOffset, Y is read from
            // position, while the setter goes through UpdateManualCameraPositionY.
            return cameraData.position.y;
        }
        set
        {
            if(IsDevObjectNull()){ return; }
            
            TrailerRefs.instance.voodooCameraDashboard.UpdateManualCameraPositionY(value);
            OnPropertyChanged("CameraY");
        }
    }
    
    [Category("Manual Camera")]
    [SROptions.Sort(-98)]
    public float CameraZ
    {
        get
        {
            if(IsDevObjectNull())
            {
                return 0;
            }
            CameraData_SnakerIO cameraData = TrailerRefs.instance.voodooCameraDashboard.GetCameraData();
            return cameraData.cameraFollowCyborgOffset.z;
        }
        set
        {
            if(IsDevObjectNull()){ return; }
            
            TrailerRefs.instance.voodooCameraDashboard.UpdateManualCameraPositionZ(value);
            OnPropertyChanged("CameraZ");
        }
    }
    
    [Category("Manual Camera")]
    [SROptions.Sort(-97)]
    public float FieldOfView
    {
        get
        {
            if(IsDevObjectNull())
            {
                return 0;
            }
            // Reads the field of view straight from fresh camera data; the setter hands the value
            // to the dashboard.
            return TrailerRefs.instance.voodooCameraDashboard.GetCameraData().fieldOfView;
        }
        set
        {
            if(IsDevObjectNull()){ return; }
            
            TrailerRefs.instance.voodooCameraDashboard.UpdateManualCameraFieldOfView(value);
            OnPropertyChanged("FieldOfView");
        }
    }
    
    [Category("Manual Camera")]
    [SROptions.Sort(-95)]
    public float VerticalTilt
    {
        get
        {
            if(IsDevObjectNull())
            {
                return 0;
            }
            // Vertical tilt is the x component of localRotation, and HorizontalTilt below uses y.
            // Their setters call UpdateCameraXRotation and UpdateCameraYRotation respectively.
            CameraData_SnakerIO cameraData = TrailerRefs.instance.voodooCameraDashboard.GetCameraData();
            return cameraData.localRotation.x;
        }
        set
        {
            if(IsDevObjectNull()){ return; }
            
            TrailerRefs.instance.voodooCameraDashboard.UpdateCameraXRotation(value);
            OnPropertyChanged("VerticalTilt");
        }
    }
    
    [Category("Manual Camera")]
    [SROptions.Sort(-94)]
    public float HorizontalTilt
    {
        get
        {
            if(IsDevObjectNull())
            {
                return 0;
            }
            CameraData_SnakerIO cameraData = TrailerRefs.instance.voodooCameraDashboard.GetCameraData();
            return cameraData.localRotation.y;
        }
        set
        {
            if(IsDevObjectNull()){ return; }
            
            TrailerRefs.instance.voodooCameraDashboard.UpdateCameraYRotation(value);
            OnPropertyChanged("HorizontalTilt");
        }
    }
    
    [Category("Manual Camera")]
    [SROptions.Sort(-80)]
    public void ZoomInX3()
    {
        if(IsDevObjectNull()){ return; }
        
        // Three single zoom-in steps in a row. ZoomIn makes one step, and ZoomOutX3 and ZoomOut
        // mirror these with false.
        TrailerRefs.instance.voodooCameraDashboard.ManualCameraZoom(true);
        TrailerRefs.instance.voodooCameraDashboard.ManualCameraZoom(true);
        TrailerRefs.instance.voodooCameraDashboard.ManualCameraZoom(true);
    }
    
    [Category("Manual Camera")]
    [SROptions.Sort(-75)]
    public void ZoomIn()
    {
        if(IsDevObjectNull()){ return; }
        
        TrailerRefs.instance.voodooCameraDashboard.ManualCameraZoom(true);
    }
    
    [Category("Manual Camera")]
    [SROptions.Sort(-79)]
    public void ZoomOutX3()
    {
        if(IsDevObjectNull()){ return; }
        
        TrailerRefs.instance.voodooCameraDashboard.ManualCameraZoom(false);
        TrailerRefs.instance.voodooCameraDashboard.ManualCameraZoom(false);
        TrailerRefs.instance.voodooCameraDashboard.ManualCameraZoom(false);
    }
    
    [Category("Manual Camera")]
    [SROptions.Sort(-74)]
    public void ZoomOut()
    {
        if(IsDevObjectNull()){ return; }
        
        TrailerRefs.instance.voodooCameraDashboard.ManualCameraZoom(false);
    }
    
    [Category("Load - Manual Camera values")]
    [SROptions.Sort(-100)]
    public void Load_1()
    {
        if(IsDevObjectNull()){ return; }
        
        // Each Load_n and Save_n pair shares one key string. Save_3 followed by Load_3 restores
        // what was stored under that key, giving five independent slots.
        TrailerRefs.instance.voodooCameraDashboard.LoadDataAndApplyIt("Trailer_Camera_Data_1");
    }
    
    [Category("Load - Manual Camera values")]
    [SROptions.Sort(-99)]
    public void Load_2()
    {
        if(IsDevObjectNull()){ return; }
        
        TrailerRefs.instance.voodooCameraDashboard.LoadDataAndApplyIt("Trailer_Camera_Data_2");
    }
    
    [Category("Load - Manual Camera values")]
    [SROptions.Sort(-98)]
    public void Load_3()
    {
        if(IsDevObjectNull()){ return; }
        
        TrailerRefs.instance.voodooCameraDashboard.LoadDataAndApplyIt("Trailer_Camera_Data_3");
    }
    
    [Category("Load - Manual Camera values")]
    [SROptions.Sort(-97)]
    public void Load_4()
    {
        if(IsDevObjectNull()){ return; }
        
        TrailerRefs.instance.voodooCameraDashboard.LoadDataAndApplyIt("Trailer_Camera_Data_4");
    }
    
    [Category("Load - Manual Camera values")]
    [SROptions.Sort(-96)]
    public void Load_5()
    {
        if(IsDevObjectNull()){ return; }
        
        TrailerRefs.instance.voodooCameraDashboard.LoadDataAndApplyIt("Trailer_Camera_Data_5");
    }
    
    [Category("Save - Manual Camera values")]
    [SROptions.Sort(-100)]
    public void Save_1()
    {
        if(IsDevObjectNull()){ return; }
        
        // Stores the current manual camera values under the key that the matching Load reads back.
        TrailerRefs.instance.voodooCameraDashboard.SaveData("Trailer_Camera_Data_1");
    }
    
    [Category("Save - Manual Camera values")]
    [SROptions.Sort(-99)]
    public void Save_2()
    {
        if(IsDevObjectNull()){ return; }
        
        TrailerRefs.instance.voodooCameraDashboard.SaveData("Trailer_Camera_Data_2");
    }
    
    [Category("Save - Manual Camera values")]
    [SROptions.Sort(-98)]
    public void Save_3()
    {
        if(IsDevObjectNull()){ return; }
        
        TrailerRefs.instance.voodooCameraDashboard.SaveData("Trailer_Camera_Data_3");
    }
    
    [Category("Save - Manual Camera values")]
    [SROptions.Sort(-97)]
    public void Save_4()
    {
        if(IsDevObjectNull()){ return; }
        
        TrailerRefs.instance.voodooCameraDashboard.SaveData("Trailer_Camera_Data_4");
    }
    
    [Category("Save - Manual Camera values")]
    [SROptions.Sort(-96)]
    public void Save_5()
    {
        if(IsDevObjectNull()){ return; }
        
        TrailerRefs.instance.voodooCameraDashboard.SaveData("Trailer_Camera_Data_5");
    }
    
    [Category("Presets - Manual Camera")]
    [SROptions.Sort(1)]
    public void ResetCamera()
    {
        if(IsDevObjectNull()){ return; }
        
        // Puts the camera back to the dashboard's default data.
        TrailerRefs.instance.voodooCameraDashboard.ResetCameraToDefaultData();
    }
    
    [Category("Presets - Manual Camera")]
    [SROptions.Sort(2)]
    public void HeadView()
    {
        if(IsDevObjectNull()){ return; }
        
        // Copies a preset held on the dashboard into the camera through SetCameraData;
        // BelowGroundView and TopView do the same with their own presets.
        CameraData_SnakerIO data = TrailerRefs.instance.voodooCameraDashboard.overHeadViewData;
        TrailerRefs.instance.voodooCameraDashboard.SetCameraData(data);
    }
    
    [Category("Presets - Manual Camera")]
    [SROptions.Sort(3)]
    public void BelowGroundView()
    {
        if(IsDevObjectNull()){ return; }
        
        CameraData_SnakerIO data = TrailerRefs.instance.voodooCameraDashboard.belowGroundViewData;
        TrailerRefs.instance.voodooCameraDashboard.SetCameraData(data);
    }
    
    [Category("Presets - Manual Camera")]
    [SROptions.Sort(3)]
    public void TopView()
    {
        if(IsDevObjectNull()){ return; }
        
        CameraData_SnakerIO data = TrailerRefs.instance.voodooCameraDashboard.topViewData;
        TrailerRefs.instance.voodooCameraDashboard.SetCameraData(data);
    }
    
    [Category("Camera related settings")]
    [SROptions.Sort(1)]
    public void GroundShow()
    {
        if(IsDevObjectNull()){ return; }
        
        // Re-activates whichever ground skin was last selected, bringing back what GroundHide
        // removed.
        GroundSkin groundSkin = ManagersRefs.instance.groundSkinsModule.lastSelectedSkin;
        ManagersRefs.instance.groundSkinsModule.ActivateSkin(groundSkin);
    }
    
    [Category("Camera related settings")]
    [SROptions.Sort(2)]
    public void GroundHide()
    {
        if(IsDevObjectNull()){ return; }
        // Deactivates every ground skin; GroundShow restores the last selected one.
        ManagersRefs.instance.groundSkinsModule.DeactivateAllGroundSkins();
    }
    
    [Category("GUI ")]
    public void DisableMainGUI_DisableLoss()
    {
        if(IsDevObjectNull()){ return; }
        
        // Hands off to RecrodingActions on the dashboard, which the method's name ties to hiding
        // the main GUI and disabling loss.
        TrailerRefs.instance.calraVoDashboard.RecrodingActions();
    }
    
    [Category("Snakes White outline")]
    public void EnableOutline()
    {
        if(IsDevObjectNull()){ return; }
        
        // Turns the white outline on for the snakes; DisableOutline calls the matching disable.
        TrailerRefs.instance.calraVoDashboard.WhiteOutlineEnable();
    }
    
    [Category("Snakes White outline")]
    public void DisableOutline()
    {
        if(IsDevObjectNull()){ return; }
        
        TrailerRefs.instance.calraVoDashboard.WhiteOutlineDisable();
    }
    
    [Category("GUI - thumb tracker")]
    public void ThumbTrackerEnable()
    {
        if(IsDevObjectNull()){ return; }
        
        // Shows the thumb tracker; ThumbTrackerDisable passes false to the same call.
        TrailerRefs.instance.calraVoDashboard.ThumbTrackerEnabled(true);
    }
    
    [Category("GUI - thumb tracker")]
    public void ThumbTrackerDisable()
    {
        if(IsDevObjectNull()){ return; }
        
        TrailerRefs.instance.calraVoDashboard.ThumbTrackerEnabled(false);
    }
    
    [Category("GUI - character tracker")]
    public void CharacterThumbTrackerEnable()
    {
        // Shows the character tracker, whose position is adjusted by XOffset and YOffset below.
        TrailerRefs.instance.calraVoDashboard.CharacterThumbTrackerEnabled(true);
    }
    
    [Category("GUI - character tracker")]
    public void CharacterThumbTrackerDisable()
    {
        TrailerRefs.instance.calraVoDashboard.CharacterThumbTrackerEnabled(false);
    }
    
    [Category("GUI - character tracker")]
    public float XOffset
    {
        get
        {
            if(IsDevObjectNull())
            {
                return 0;
            }
            // Reads the tracker singleton's offset directly.
            return CharacterThumbTracker_Cyborg.instance.offset.x;
        }
        set
        {
            if(IsDevObjectNull()){ return; }
            
            // Writes straight into one component of the offset, leaving the other as it was.
            CharacterThumbTracker_Cyborg.instance.offset.x = value;
            OnPropertyChanged("XOffset");
        }
    }
    
    [Category("GUI - character tracker")]
    public float YOffset
    {
        get
        {
            if(IsDevObjectNull())
            {
                return 0;
            }
            return CharacterThumbTracker_Cyborg.instance.offset.y;
        }
        set
        {
            if(IsDevObjectNull()){ return; }
            
            CharacterThumbTracker_Cyborg.instance.offset.y = value;
            OnPropertyChanged("YOffset");
        }
    }
    
    [Category("GUI - points gui")]
    public void EnergyPoitnsGUIEnable()
    {
        // The four buttons in this category each switch one score-up display, energy or kill, on
        // or off through the dashboard.
        TrailerRefs.instance.calraVoDashboard.EnergyScoreUpEnabled(true);
    }
    
    [Category("GUI - points gui")]
    public void EnergyPoitnsGUIDisable()
    {
        TrailerRefs.instance.calraVoDashboard.EnergyScoreUpEnabled(false);
    }
    
    [Category("GUI - points gui")]
    public void KillPoitnsGUIEnable()
    {
        TrailerRefs.instance.calraVoDashboard.KillScoreUpEnabled(true);
    }
    
    [Category("GUI - points gui")]
    public void KillPoitnsGUIDisable()
    {
        TrailerRefs.instance.calraVoDashboard.KillScoreUpEnabled(false);
    }
    
    [Category("Number of opponents")]
    public void EnemyAdd1()
    {
        if(IsDevObjectNull()){ return; }
        
        // Adds one opponent through the trailer manager.
        TrailerRefs.instance.trailerManager.EnemyAdd1();
    }
    
    [Category("Number of opponents")]
    public void EnemyRemove1()
    {
        if(IsDevObjectNull()){ return; }
        
        // EnemyAddM1 is the minus-one counterpart of EnemyAdd1.
        TrailerRefs.instance.trailerManager.EnemyAddM1();
    }
    
    [Category("AB Testing")]
    [SROptions.Sort(0)]
    public void ABTest_VoodooCohortMenu()
    {
        // Opens the A/B testing SDK's cohort debug menu.
        VoodooSauce.ShowCohortDebugMenu();
    }
    
    [Category("AB Testing")]
    [SROptions.Sort(1)]
    public void ABTest_OnlyHeadMovesCohort()
    {
        // Puts the player into the cohort named OnlyHeadMoves.
        VoodooSauce.SetPlayerCohort("OnlyHeadMoves");
    }
    
    [Category("Profile - Movement")]
    [SROptions.Sort(0)]
    public void EnableRootBodyParts()
    {
        // These buttons each forward one switch to the movement profiler. They control whether
        // body-part roots are used, how positions are moved (transform, rigidbody position or
        // MovePosition) and whether Update or FixedUpdate drives it.
        TrailerRefs.instance.movementProfiler_SnakerIO.EnableRootBodyParts();
    }
    
    [Category("Profile - Movement")]
    [SROptions.Sort(1)]
    public void DisableRootBodyParts()
    {
        TrailerRefs.instance.movementProfiler_SnakerIO.DisableRootBodyParts();
    }
    
    [Category("Profile - Movement")]
    [SROptions.Sort(2)]
    public void MoveByTransform()
    {
        TrailerRefs.instance.movementProfiler_SnakerIO.MoveByTransform();
    }
    
    [Category("Profile - Movement")]
    [SROptions.Sort(3)]
    public void MoveByRigidbodyPosition()
    {
        TrailerRefs.instance.movementProfiler_SnakerIO.MoveByRigidbodyPosition();
    }
    
    [Category("Profile - Movement")]
    [SROptions.Sort(4)]
    public void MoveByRigidbodyMovePosition()
    {
        TrailerRefs.instance.movementProfiler_SnakerIO.MoveByRigidbodyMovePosition();
    }
    
    [Category("Profile - Movement")]
    [SROptions.Sort(5)]
    public void UseUpdate()
    {
        TrailerRefs.instance.movementProfiler_SnakerIO.UseUpdate();
    }
    
    [Category("Profile - Movement")]
    [SROptions.Sort(6)]
    public void UseFixedUpdate()
    {
        TrailerRefs.instance.movementProfiler_SnakerIO.UseFixedUpdate();
    }
    
    [Category("Profile - Movement")]
    [SROptions.Sort(7)]
    public void ProfileSnakesMovement()
    {
        TrailerRefs.instance.movementProfiler_SnakerIO.ProfileSnakesMovement();
    }
    
    [Category("Profile - Movement")]
    [SROptions.Sort(8)]
    public int maxLengthProfile
    {
        get
        {
            // maxLengthProfile and energyCountProfile pass straight through to the profiler's
            // maxLength and targetEnergyCount, with no bounds check here.
            return TrailerRefs.instance.movementProfiler_SnakerIO.maxLength;
        }
        set
        {
            TrailerRefs.instance.movementProfiler_SnakerIO.maxLength = value;
            OnPropertyChanged("maxLengthProfile");
        }
    }
    
    [Category("Profile - Movement")]
    [SROptions.Sort(8)]
    public int energyCountProfile
    {
        get
        {
            return TrailerRefs.instance.movementProfiler_SnakerIO.targetEnergyCount;
        }
        set
        {
            TrailerRefs.instance.movementProfiler_SnakerIO.targetEnergyCount = value;
            OnPropertyChanged("energyCountProfile");
        }
    }
    
    [Category("Profile - Movement")]
    [SROptions.Sort(10)]
    public void ManualSyncTransforms()
    {
        // Manual sync is enabled first, then the object holding the A/B test component is
        // activated; DisableManualSync leaves the object active.
        TrailerRefs.instance.aBTest_SyncTransforms.EnableManualSyncTransforms();
        TrailerRefs.instance.aBTest_SyncTransforms.gameObject.SetActive(true);
    }
    
    [Category("Profile - Movement")]
    [SROptions.Sort(11)]
    public void DisableManualSync()
    {
        TrailerRefs.instance.aBTest_SyncTransforms.DisableManualSync();
    }


    
    [Category("Size-Speed-Length")]
    [SROptions.Sort(100)]
    public void PlayerIncreaseSizeSpeedLength()
    {
        // Five awards of 300 points each, 1,500 in total, all with true as the second argument.
        ManagersRefs.instance.localPlayer.ioPlayerData.AddPoints(300,true);
        ManagersRefs.instance.localPlayer.ioPlayerData.AddPoints(300,true);
        ManagersRefs.instance.localPlayer.ioPlayerData.AddPoints(300,true);
        ManagersRefs.instance.localPlayer.ioPlayerData.AddPoints(300,true);
        ManagersRefs.instance.localPlayer.ioPlayerData.AddPoints(300,true);
    }
    
    [Category("Size-Speed-Length")]
    public void EnemiesIncreaseSizeSpeedLength()
    {
        // Each snake other than the local player gets three awards of 300, which is 900 points.
        for(int i = 0; i < ManagersRefs.instance.snakesList.Count; i++)
        {
            SnakeRefsCore snakeRefsCore = ManagersRefs.instance.snakesList[i];
            if (snakeRefsCore.IsLocalPlayer()) { continue; } // making sure enemies are used only
            snakeRefsCore.ioPlayerData.AddPoints(300,true);
            snakeRefsCore.ioPlayerData.AddPoints(300,true);
            snakeRefsCore.ioPlayerData.AddPoints(300,true);
        }
    }

    [Category("Length")]
    [SROptions.Sort(-5)]
    public int PlayerMaxLength
    {
        get
        {
            // Reads and writes the local player's maximum length directly; values are not clamped
            // here.
            return ManagersRefs.instance.localPlayer.snakeSizeModule.maxLength;
        }
        set
        {
            ManagersRefs.instance.localPlayer.snakeSizeModule.maxLength = value;
            OnPropertyChanged("PlayerMaxLength");
        }
    }
    
    [Category("Length")]
    public void LengthPlayerAdd3()
    {
        // The four length buttons each call the trailer manager's matching method, adding or
        // removing three for the player or for the enemies.
        TrailerRefs.instance.trailerManager.LengthPlayerAdd3();
    }
    
    [Category("Length")]
    public void LengthPlayerRemove3()
    {
        TrailerRefs.instance.trailerManager.LengthPlayerAddM3();
    }
    
    [Category("Length")]
    public void LengthEnemiesAdd3()
    {
        TrailerRefs.instance.trailerManager.LengthEnemiesAdd3();
    }
    
    [Category("Length")]
    public void LengthEnemiesRemove3()
    {
        TrailerRefs.instance.trailerManager.LengthEnemiesAddM3();
    }


    [Category("Scale")]
    public float PlayerCurrentScale
    {
        get
        {
            // Every read raises PropertyChanged for this property before the scale is returned, so
            // reading it also notifies listeners.
            OnPropertyChanged("PlayerCurrentScale");
            // Reports the scale of the first body part only.
            return ManagersRefs.instance.localPlayer.snakeSizeModule.GetSnakeScaleFirstBodyPart();
        }
    }

    [Category("Scale")]
    public float SetMaxScale
    {
        get
        {
            // The getter shows only the local player's maximum scale.
            return ManagersRefs.instance.localPlayer.snakeSizeModule.maxScale;
        }
        set
        {
            float scale = value;
            // Values at or below 1 become 1: 0.5 and 1 both give 1, while 2.5 stays 2.5.
            if(scale <= 1)
            {
                scale = 1;
            }
            
            // Applies to every snake in the list, the local player included. After a set, the
            // getter's value therefore matches all snakes.
            for(int i = 0; i < ManagersRefs.instance.snakesList.Count; i++)
            {
                SnakeRefsCore snakeRefsCore = ManagersRefs.instance.snakesList[i];
                snakeRefsCore.snakeSizeModule.maxScale = scale;
            }
            
            OnPropertyChanged("SetMaxScale");
        }
    }
    
    [Category("Scale")]
    public void PlayerScaleAdd()
    {
       ManagersRefs.instance.localPlayer.snakeSizeModule.TrailerONLY_IncreaseScaleAndSpeedParameters();
       // Reading PlayerCurrentScale raises its change event, so listeners refresh the scale after
       // the increase.
       float scale = this.PlayerCurrentScale;
    }
    
    [Category("Scale")]
    public void EnemiesScaleAdd()
    {
        for(int i = 0; i < ManagersRefs.instance.snakesList.Count; i++)
        {
            SnakeRefsCore snakeRefsCore = ManagersRefs.instance.snakesList[i];
            // The local player is skipped, so only enemies grow.
            if(snakeRefsCore.IsLocalPlayer()){ continue; }
            snakeRefsCore.snakeSizeModule.TrailerONLY_IncreaseScaleAndSpeedParameters();
        }
    }
    [Category("Speed")]
    public float MaxSpeed
    {
        get
        {
            return ManagersRefs.instance.localPlayer.snakeModule.maximumSpeed;
        }
        set
        {
            float speed = value;
            // Speeds at or below 12 become 12, so 10 gives 12 and 15 stays 15. Every snake gets
            // the same maximum, while the getter reads only the player's.
            if(speed <= 12){ speed = 12; }
            for(int i = 0; i < ManagersRefs.instance.snakesList.Count; i++)
            {
                SnakeRefsCore snakeRefsCore = ManagersRefs.instance.snakesList[i];
                snakeRefsCore.snakeModule.maximumSpeed = speed;
            }
            
            OnPropertyChanged("MaxSpeed");
        }
    }
    
    [Category("Speed")]
    public float PlayerSpeed
    {
        get
        {
            return ManagersRefs.instance.localPlayer.snakeModule.Speed;
        }
        set
        {
            float speed = value;
            // Uses the same floor of 12 as MaxSpeed, but sets only the local player's current
            // speed.
            if(speed <= 12){ speed = 12; }
            ManagersRefs.instance.localPlayer.snakeModule.Speed = speed;
             OnPropertyChanged("PlayerSpeed");
        }
    }
    
    [Category("Reset")]
    public void ResetScaleAndSpeedPlayer()
    {
        // Resets the local player's size, its other parameters and its points.
        ManagersRefs.instance.localPlayer.snakeSizeModule.ResetSnakeSizeAndAllParamsAndPoints();
    }
    
    [Category("Reset")]
    public void ResetScaleAndSpeedEnemies()
    {
        for(int i = 0; i < ManagersRefs.instance.snakesList.Count; i++)
        {
            SnakeRefsCore snakeRefsCore = ManagersRefs.instance.snakesList[i];
            if(snakeRefsCore.IsLocalPlayer()){ continue; }
            snakeRefsCore.snakeSizeModule.ResetSnakeSizeAndAllParamsAndPoints();
        }
    }
    
    [Category("Reset")]
    public void DestroyPlayer()
    {
        // Destroys the local player through its size module, with arguments false and true.
        ManagersRefs.instance.localPlayer.snakeSizeModule.DestroyPlayerAndCreateEnergy(false,true);
    }
    
    [Category("Reset")]
    public void DestroyEnemies()
    {
        for(int i = 0; i < ManagersRefs.instance.snakesList.Count; i++)
        {
            SnakeRefsCore snakeRefsCore = ManagersRefs.instance.snakesList[i];
            if(snakeRefsCore.IsLocalPlayer()){ continue; }
            // Every snake except the local player is destroyed the same way as in DestroyPlayer.
            snakeRefsCore.snakeSizeModule.DestroyPlayerAndCreateEnergy(false,true);
        }
    }
    
    [Category("Reset")]
    public void ClearAllEnergy_AndSetEnergyCount0()
    {
        // Recycles all energy. As the note in the EnergyCount setter says, the minimum then drops
        // to zero, and this button does not restore it.
        TrailerRefs.instance.trailerManager.EnergyRecycleAll();
    }
    
    [Category("Energy")]
    public int EnergyCount
    {
        get
        {
            // The count shown is the spawn manager's minimum, not the number of energy items
            // present.
            return ManagersRefs.instance.EnergySpawnManager.minimumEnergyCount;
        }
        set
        {
            // The old minimum is read before the write, so a decrease can be detected.
            int oldCount = EnergyCount;
            int newCount = value;
            // Negative requests become 0: -5 gives 0.
            if(newCount < 0)
            {
                newCount = 0;
            }
            ManagersRefs.instance.EnergySpawnManager.minimumEnergyCount = newCount;
            // Only a decrease clears the field. Going from 50 to 20 recycles all energy and
            // restores 20, while 50 to 80 only raises the minimum and leaves existing energy in
            // place.
            if(newCount < oldCount)
            {
                TrailerRefs.instance.trailerManager.EnergyRecycleAll();
                // EnergyRecycleAll zeroes the minimum; the new one is put back.
                ManagersRefs.instance.EnergySpawnManager.minimumEnergyCount = newCount;
            }

            OnPropertyChanged("EnergyCount");
        }
    }
    
    /// <summary>
    /// Invokes PropertyChanged with this instance and the given name when a handler is attached,
    /// and does nothing otherwise. Callers pass the property name as a string literal, so renaming
    /// a property means changing that string too.
    /// </summary>
    public void OnPropertyChanged(string propertyName)
    {
        if (this.PropertyChanged != null)
        {
            this.PropertyChanged(this, propertyName);
        }
    }
}
