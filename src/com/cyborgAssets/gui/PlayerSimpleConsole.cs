using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Assets.com.cyborgAssets.gui
{
    /// <summary>
    /// On-screen console of the player build: messages shown in a label for a number of seconds,
    /// one a line, the newest last. A message sent with onlyThisScene is cleared when another
    /// scene is loaded. Every message is also written to the log.
    /// </summary>
    public class PlayerSimpleConsole : MonoBehaviour
    {
        public static PlayerSimpleConsole instance;

        public Text label;

        public bool dontDestroyOnLoad = true;

        struct ConsoleMessage
        {
            public string text;
            public float hideAtTime;
            public bool onlyThisScene;
        }

        readonly List<ConsoleMessage> _messages = new List<ConsoleMessage>();
        readonly StringBuilder _stringBuilder = new StringBuilder();
        bool _isLabelDirty = true;

        void Awake()
        {
            // The first instance claims the static reference; later ones stay empty.
            if (instance == null)
            {
                instance = this;
                if (dontDestroyOnLoad)
                {
                    // Only a root object can be kept across scene loads.
                    if (transform.root == transform)
                    {
                        DontDestroyOnLoad(gameObject);
                    }
                }
            }
        }

        void OnEnable()
        {
            SceneManager.sceneLoaded += OnSceneLoaded;
        }

        void OnDisable()
        {
            SceneManager.sceneLoaded -= OnSceneLoaded;
        }

        void OnDestroy()
        {
            if (instance == this)
            {
                instance = null;
            }
        }

        /// <summary>
        /// Shows the message for durationSeconds (real time, so it also runs out while the game is
        /// paused). With no console in the scene the message only goes to the log.
        /// </summary>
        public static void ShowMessage(string message, int durationSeconds, bool onlyThisScene)
        {
            Debug.Log("[PlayerSimpleConsole] " + message);
            if (instance == null)
            {
                return;
            }
            instance.AddMessage(message, durationSeconds, onlyThisScene);
        }

        void AddMessage(string message, int durationSeconds, bool onlyThisScene)
        {
            ConsoleMessage consoleMessage;
            consoleMessage.text = message;
            consoleMessage.hideAtTime = Time.realtimeSinceStartup + durationSeconds;
            consoleMessage.onlyThisScene = onlyThisScene;
            _messages.Add(consoleMessage);
            _isLabelDirty = true;
            // Written at once, so the message is on screen before the next frame's Update.
            RemoveExpiredMessagesAndUpdateLabel();
        }

        void Update()
        {
            RemoveExpiredMessagesAndUpdateLabel();
        }

        void RemoveExpiredMessagesAndUpdateLabel()
        {
            float now = Time.realtimeSinceStartup;
            for (int i = _messages.Count - 1; i >= 0; i--)
            {
                if (now >= _messages[i].hideAtTime)
                {
                    _messages.RemoveAt(i);
                    _isLabelDirty = true;
                }
            }
            UpdateLabel();
        }

        /// <summary>
        /// A single-mode load replaces the scene the onlyThisScene messages belonged to; an
        /// additive load keeps it, and them.
        /// </summary>
        void OnSceneLoaded(Scene _newScene, LoadSceneMode _mode)
        {
            if (_mode != LoadSceneMode.Single)
            {
                return;
            }
            int removedCount = _messages.RemoveAll(m => m.onlyThisScene);
            if (removedCount > 0)
            {
                _isLabelDirty = true;
            }
            UpdateLabel();
        }

        void UpdateLabel()
        {
            if (!_isLabelDirty)
            {
                return;
            }
            _isLabelDirty = false;

            _stringBuilder.Length = 0;
            for (int i = 0; i < _messages.Count; i++)
            {
                if (i > 0)
                {
                    _stringBuilder.Append('\n');
                }
                _stringBuilder.Append(_messages[i].text);
            }
            label.text = _stringBuilder.ToString();
        }
    }
}
