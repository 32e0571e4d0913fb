/*
 * Holds the static WillLoadScene event that SceneManagerCyborg raises before each immediate scene
 * load.
 */
using System;
namespace Assets.com.cyborgAssets.sceneManagement
{
	public class SceneManagerEventsCyborg
	{

		public static event Action WillLoadScene;



		[EditorButton]
		public static void LaunchWillLoadScene()
		{
			if (WillLoadScene != null) WillLoadScene();
		}
	}
}
