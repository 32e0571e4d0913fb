/*
 * Static scene-loading helpers, plus a component that can load a configured scene on its first
 * Start or Update. Each immediate load raises SceneManagerEventsCyborg.WillLoadScene before
 * calling SceneManager. ReloadActiveScene and LoadNextIndex go through LoadScene(int). The delayed
 * LoadScene(int, float) stores a single shared Timer and cancels the stored one first, so only the
 * latest delayed request runs, and it loads without raising the event.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.com.cyborgAssets.sceneManagement
{
	public class SceneManagerCyborg : MonoBehaviour
	{

		[SerializeField]
		private string loadNextSceneName = string.Empty;
		[Header("Scene to load")]
		[SerializeField]
		private bool loadNextIndex;

		[Header("load on start")]
		[SerializeField]
		private bool loadNextOnStart;

		[Header("load on Update - one frame then disabled")]
		[SerializeField]
		private bool loadNextOnUpdate;

		/// <summary>
		/// Static, so every component and static caller shares one pending delayed load.
		/// </summary>
		private static Timer _timer;


		void Start()
		{
			if (loadNextOnStart) LoadNextIndexOrString();
		}

		void LoadNextIndexOrString ()
		{
			// loadNextIndex takes precedence over loadNextSceneName.
			if (loadNextIndex) LoadNextIndex ();
			else LoadScene (loadNextSceneName);
		}

		void Update()
		{
			if (loadNextOnUpdate)
			{
				// Disabling first makes Update trigger the load only once, even though the scene
				// switch takes effect later.
				this.enabled = false;
				LoadNextIndexOrString ();
			}
		}

		public static void LoadScene(int index, float afterSeconds)
		{
			//check if a previous loading is ongiong
			Timer .Cancel(_timer);

			_timer = Timer .Register(afterSeconds, () =>
			{
				SceneManager .LoadScene(index);
			}, null, false, true, null);
		}

		public static void LoadScene(int _index)
		{
			SceneManagerEventsCyborg .LaunchWillLoadScene();

			SceneManager .LoadScene(_index);
		}

		public static void LoadScene(string _name)
		{
			SceneManagerEventsCyborg .LaunchWillLoadScene();

			SceneManager .LoadScene(_name);
		}

		public static void LoadSceneAsync(int _index)
		{
			SceneManagerEventsCyborg .LaunchWillLoadScene();

			SceneManager .LoadSceneAsync(_index);
		}

		public static void LoadSceneAsync(string _name)
		{
			SceneManagerEventsCyborg.LaunchWillLoadScene();

			SceneManager .LoadSceneAsync(_name);
		}

		public static void ReloadActiveScene ()
		{
			int index = SceneManager .GetActiveScene().buildIndex;
			LoadScene(index);
		}

		public void LoadSceneNonStatic(int _index)
		{
			LoadScene(_index);
		}

		public void LoadSceneNonStatic(string _name)
		{
			LoadScene(_name);
		}

		public void LoadNextIndex()
		{
			int index = SceneManager.GetActiveScene().buildIndex;
			// For example, active build index 3 loads index 4.
			LoadScene(index + 1);
		}
	}
}
