using UnityStandIn;

namespace Player.Scenes
{
    /// <summary>The build list: what Unity's Build Settings hold, in order. Index 0 is the start scene.</summary>
    public static class BuildList
    {
        public static void Register()
        {
            // The list is cleared first because Start calls this on every run. The order is the
            // build index: 0 is GameScene.StartName. CameraPivots and CameraPivots2D differ only
            // in the camera projection.
            BuildSettings.Clear();
            BuildSettings.Add(GameScene.StartName, GameScene.BuildStart);
            BuildSettings.Add(GameScene.Name, GameScene.Build);
            BuildSettings.Add("CameraPivots", () => CameraPivotsScene.Build(false));
            BuildSettings.Add("CameraPivots2D", () => CameraPivotsScene.Build(true));
            BuildSettings.Add("CameraZoom", CameraZoomScene.Build);
            BuildSettings.Add("Framework", FrameworkScene.Build);
            BuildSettings.Add("MoveByPivots", MoveByPivotsScene.Build);
            BuildSettings.Add(ShopScene.Name, ShopScene.Build);
            BuildSettings.Add(TrailerScene.Name, TrailerScene.Build);
        }
    }
}
