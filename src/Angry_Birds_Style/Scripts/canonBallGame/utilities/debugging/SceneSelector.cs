/*
 * Debug scene switcher that survives scene loads. On start it can fill a dropdown with the build
 * indices below 200 that can be loaded, hide the dropdown in the editor, and jump straight to the
 * next build index. A three-finger touch, or pressing Space while Q is held, toggles the
 * dropdown's image, label and arrow together. LoadScene uses the dropdown's selected position as
 * the build index to load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Assets.Angry_Birds_Style.Scripts.canonBallGame.utilities.debugging
{
	public class SceneSelector : MonoBehaviour
	{

		public Dropdown dropDown;
		public GameObject label;
		public GameObject arrow;
		public Canvas canvas;
		public int charCountToRemoveFromScenePath;
		 
		public bool autoGenerateSceneList = true;

		[Header("editor")]
		public bool autoLoadNextSceneInEditor = true;
		public bool autoLoadNextSceneOnDevice = true;
		public bool startDisabledInEditor = true;

		void Start()
		{
			// Both objects are kept across loads so the selector is still there after the
			// automatic next-scene load below.
			DontDestroyOnLoad (canvas);
			DontDestroyOnLoad (gameObject);

			if (autoGenerateSceneList)
			{
				// Upper bound on the build indices that are probed.
				int sceneCount = 200;
				for (int i = 0; i < sceneCount; i++)
				{
					if (Application.CanStreamedLevelBeLoaded (i))
					{
						dropDown .options.Add (new Dropdown.OptionData (i.ToString()));
					}
				}
			}

			if (startDisabledInEditor && Application.isEditor)
			{
				ToggleDropDown ();
			}
				
			if (autoLoadNextSceneInEditor && Application.isEditor)
			{
				// For example, with active build index 0 this loads index 1.
				SceneManager .LoadScene(SceneManager .GetActiveScene().buildIndex + 1);
			}

			if (autoLoadNextSceneOnDevice && !Application.isEditor)
			{
				SceneManager .LoadScene(SceneManager .GetActiveScene().buildIndex + 1);
			}
		}

		[EditorButton]
		public void EditorGenerateSceneNames()
		{
		}


		public void LoadScene()
		{
			SceneManager .LoadScene(dropDown.value);
		}

		void Update()
		{
			if (Input.touchCount == 3)
			{
				if (Input.touches[2].phase == TouchPhase.Began)
				{
					ToggleDropDown();
				}
			}

			if (Input.GetKeyDown(KeyCode.Space) && Input.GetKey(KeyCode.Q))
			{
				ToggleDropDown();
			}
		}

		void ToggleDropDown()
		{
			Image img = dropDown.GetComponent<Image>();
			// The Image's enabled state is the only record of visibility, and the label and arrow
			// follow it.
			bool isShown = img.enabled;
			isShown = !isShown;
			img.enabled = isShown;
			label.SetActive(isShown);
			arrow.SetActive(isShown);
		}
	}
}
