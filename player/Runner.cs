using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Player.Scenes;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandIn;
using Object = UnityEngine.Object;

namespace Player
{
    /// <summary>
    /// Plays Unity's part: builds the build list, loads a scene, runs frames and turns each command
    /// into the input, click or call that Unity would have made.
    /// </summary>
    public class Runner
    {
        readonly TextWriter output;

        public Runner(TextWriter output)
        {
            this.output = output;
        }

        /// <summary>A fresh engine with the build list, and the first scene (build index 0, or the one named) loaded.</summary>
        public void Start(string scene)
        {
            // The old run is torn down first, so its OnDisable and OnDestroy still see that run's
            // statics. Only after that are the statics put back for the new run.
            EngineLoop.Reset();
            ResetScriptStatics();
            SceneAssets.Clear();
            SnakeParts.Clear();
            // Register clears and refills the build list, so it must run before a scene name is
            // looked up.
            BuildList.Register();
            // If no scene is given, build index 0 is used. A name not in the list is reported and
            // also falls back to 0.
            int index = scene == null ? 0 : SceneIndex(scene);
            if (index < 0)
            {
                output.WriteLine("Error: no scene " + scene + " in the build list: " + string.Join(", ", Enumerable.Range(0, BuildSettings.Count).Select(BuildSettings.NameAt)));
                index = 0;
            }
            SceneManager.LoadNow(index, LoadSceneMode.Single);
        }

        /// <summary>Ends the run as the game quits: every object is disabled and destroyed (OnDisable, OnDestroy).</summary>
        public void Stop()
        {
            EngineLoop.Reset();
        }

        /// <summary>
        /// Filled once per process, on the first Start, and never changed after.
        /// </summary>
        static Dictionary<FieldInfo, object> staticsAtFirstRun;

        /// <summary>
        /// A new run starts with the scripts' static fields as a new process has them: the values
        /// they had before the first run of this process (an empty collection is made anew).
        /// </summary>
        static void ResetScriptStatics()
        {
            const BindingFlags flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            // On the first run the fields still hold their start values, so they are only
            // recorded, not set.
            if (staticsAtFirstRun == null)
            {
                staticsAtFirstRun = new Dictionary<FieldInfo, object>();
                foreach (Type type in typeof(Assets.com.cyborgAssets.events.GameEventsCyborg).Assembly.GetTypes())
                {
                    // Open generic types are skipped because their static fields have no storage
                    // to read.
                    if (type.ContainsGenericParameters) continue;
                    foreach (FieldInfo f in type.GetFields(flags))
                    {
                        // Constants and readonly fields are left out. Only fields a run can assign
                        // are recorded.
                        if (!f.IsLiteral && !f.IsInitOnly) staticsAtFirstRun[f] = f.GetValue(null);
                    }
                }
                return;
            }
            foreach (var pair in staticsAtFirstRun)
            {
                // An empty collection is replaced by a new one of the same type, so items added
                // during a run are gone. Every other recorded value is put back as the same
                // reference.
                object value = pair.Value is System.Collections.ICollection c && c.Count == 0 ? Activator.CreateInstance(pair.Value.GetType()) : pair.Value;
                pair.Key.SetValue(null, value);
            }
        }

        static int SceneIndex(string scene)
        {
            // Text that parses as a number is always a build index and is never looked up as a
            // name.
            return int.TryParse(scene, out int i) ? i : BuildSettings.IndexOf(scene);
        }

        /// <summary>Runs one command line; false on quit.</summary>
        public bool Execute(string line)
        {
            List<string> words = Split(line);
            // Blank lines and lines starting with # do nothing, not even pending engine work.
            if (words.Count == 0 || words[0].StartsWith("#")) return true;
            try
            {
                if (!Run(words[0].ToLowerInvariant(), words.Skip(1).ToList())) return false;
            }
            catch (Exception e) when (!(e is OutOfMemoryException))
            {
                output.WriteLine("Error: " + line + ": " + e.Message);
            }
            // Work the command queued is handled here, even after a failed command. Quit returns
            // before this.
            EngineLoop.ProcessPending();
            return true;
        }

        bool Run(string command, List<string> a)
        {
            switch (command)
            {
                case "quit":
                    return false;
                case "frames":
                    EngineLoop.RunFrames(Int(a, 0, 1));
                    break;
                case "seconds":
                    EngineLoop.RunSeconds(Float(a[0]));
                    break;
                case "key":
                    // Each key joined by + is held for n frames (default 1). One frame more than
                    // the hold is run.
                    int keyFrames = Int(a, 1, 1);
                    foreach (string key in a[0].Split('+')) InputState.HoldKey(InputState.ParseKey(key), keyFrames);
                    EngineLoop.RunFrames(keyFrames + 1);
                    break;
                case "mouse":
                    InputState.SetMousePosition(new Vector2(Float(a[0]), Float(a[1])));
                    // Without a button only the pointer moves and no frame runs.
                    if (a.Count > 2)
                    {
                        int mouseFrames = Int(a, 3, 1);
                        // Button 0 is Mouse0, 1 is Mouse1, and so on. Unlike key and touch,
                        // exactly n frames run.
                        InputState.HoldKey(KeyCode.Mouse0 + Int(a, 2, 0), mouseFrames);
                        EngineLoop.RunFrames(mouseFrames);
                    }
                    break;
                case "touch":
                    int touchFrames = Int(a, 2, 1);
                    InputState.AddTouch(new Vector2(Float(a[0]), Float(a[1])), touchFrames);
                    EngineLoop.RunFrames(touchFrames + 1);
                    break;
                case "click":
                    Click(a[0]);
                    break;
                case "send":
                    // Words after the method are joined with single spaces. Quote them to keep
                    // runs of spaces.
                    Send(a[0], a[1], a.Count > 2 ? string.Join(" ", a.Skip(2)) : null);
                    break;
                case "option":
                    Option(a[0], a.Count > 1 ? string.Join(" ", a.Skip(1)) : null);
                    break;
                case "print":
                    output.WriteLine(Print(a[0], a.Skip(1).ToArray()));
                    break;
                case "load":
                    // A numeric word loads by build index. Otherwise all the words form the scene
                    // name.
                    if (int.TryParse(a[0], out int index)) SceneManager.LoadScene(index);
                    else SceneManager.LoadScene(string.Join(" ", a));
                    break;
                default:
                    output.WriteLine("Error: unknown command " + command);
                    break;
            }
            return true;
        }

        static GameObject Find(string name)
        {
            // GameObject.Find sees only active objects, so commands that use Find cannot reach
            // inactive ones.
            GameObject go = GameObject.Find(name);
            if (go == null) throw new ArgumentException("no active object named " + name);
            return go;
        }

        void Click(string name)
        {
            Button button = Find(name).GetComponent<Button>();
            if (button == null) throw new ArgumentException(name + " has no Button");
            // An inactive or non-interactable button gives a warning, not an error, and nothing is
            // clicked.
            if (!button.IsActive() || !button.IsInteractable())
            {
                output.WriteLine("Warning: button " + name + " is not interactable");
                return;
            }
            button.OnPointerClick(null);
        }

        /// <summary>What an inspector button or a UnityEvent does: SendMessage, with the argument read as the method's parameter type.</summary>
        void Send(string name, string method, string argument)
        {
            // An asset is used only when no active object has that name.
            if (GameObject.Find(name) == null && Object.FindObjectsOfType<ScriptableObject>().FirstOrDefault(a => a.name == name) is ScriptableObject asset)
            {
                SendToAsset(asset, method, argument);
                return;
            }
            GameObject go = Find(name);
            object value = null;
            if (argument != null)
            {
                // The type comes from the first parameter of the first method with that name on
                // any of the object's scripts. If none is found, string is used. Example: "send
                // Player SetSpeed 2.5" with SetSpeed(float) passes 2.5f.
                Type parameterType = go.GetComponents<MonoBehaviour>()
                    .SelectMany(c => c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy))
                    .Where(m => m.Name == method && m.GetParameters().Length >= 1)
                    .Select(m => m.GetParameters()[0].ParameterType)
                    .FirstOrDefault() ?? typeof(string);
                value = Convert(argument, parameterType);
            }
            go.SendMessage(method, value);
        }

        /// <summary>An asset's inspector button: the method of that name on the loaded asset.</summary>
        static void SendToAsset(ScriptableObject asset, string method, string argument)
        {
            MethodInfo m = asset.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (argument == null ? 0 : 1));
            if (m == null) throw new ArgumentException(asset.name + " has no " + method);
            try
            {
                m.Invoke(asset, argument == null ? null : new[] { Convert(argument, m.GetParameters()[0].ParameterType) });
            }
            catch (TargetInvocationException e)
            {
                // An exception from the called method is logged as Unity would log it, not
                // reported as a failed command.
                Debug.LogException(e.InnerException);
            }
        }

        /// <summary>The debug panel: calls the SROptions.Current method, or sets its property.</summary>
        void Option(string name, string value)
        {
            // The first loaded assembly with a type named SROptions is used.
            Type type = AppDomain.CurrentDomain.GetAssemblies().Select(x => x.GetType("SROptions")).FirstOrDefault(t => t != null);
            object current = type?.GetProperty("Current", BindingFlags.Static | BindingFlags.Public)?.GetValue(null);
            if (current == null) throw new InvalidOperationException("there is no debug panel (SROptions) in this build");
            PropertyInfo property = type.GetProperty(name);
            // A property with a value is set, and a property without one is printed. Any other
            // name must be a public instance method.
            if (property != null && value != null)
            {
                property.SetValue(current, Convert(value, property.PropertyType));
                return;
            }
            if (property != null)
            {
                output.WriteLine(name + " = " + Format(property.GetValue(current)));
                return;
            }
            MethodInfo m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public);
            if (m == null) throw new ArgumentException("SROptions has no " + name);
            m.Invoke(current, m.GetParameters().Length == 0 ? null : new[] { Convert(value, m.GetParameters()[0].ParameterType) });
        }

        /// <summary>The object's active state and position, and the named fields or properties of its components.</summary>
        public static string Print(string name, params string[] members)
        {
            GameObject go = EngineLoop.FindAny(name);
            if (go == null && Object.FindObjectsOfType<ScriptableObject>().FirstOrDefault(a => a.name == name) is ScriptableObject asset)
            {
                // For an asset only the members are printed. A member that cannot be read shows as
                // "?".
                return name + ":" + string.Concat(members.Select(m => " " + m + "=" + (TryRead(asset, m, out object v) ? Format(v) : "?")));
            }
            if (go == null) return name + ": not found";
            StringBuilder sb = new StringBuilder();
            sb.Append(name).Append(": active=").Append(go.activeInHierarchy).Append(" position=").Append(Format(go.transform.position));
            foreach (string member in members)
            {
                sb.Append(' ').Append(member).Append('=').Append(Format(ReadMember(go, member)));
            }
            return sb.ToString();
        }

        /// <summary>
        /// The path is dotted. The first part is read from the object, then its Transform, then
        /// each component, whichever has it first. Each later part is read from the previous value.
        /// Example: "position.x" comes from the Transform.
        /// </summary>
        static object ReadMember(GameObject go, string path)
        {
            string[] parts = path.Split('.');
            foreach (object source in new object[] { go, go.transform }.Concat(go.GetComponents<Component>()))
            {
                if (TryRead(source, parts[0], out object value))
                {
                    for (int i = 1; i < parts.Length; i++)
                    {
                        // A null value midway or a missing member gives "?", not an error.
                        if (value == null || !TryRead(value, parts[i], out value)) return "?";
                    }
                    return value;
                }
            }
            return "?";
        }

        static bool TryRead(object source, string member, out object value)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;
            // Each base type is searched in turn, since a private field of a base class is not
            // found through the derived type. At each level, fields win over properties, and
            // indexers are skipped.
            for (Type t = source.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(member, flags);
                if (f != null)
                {
                    value = f.GetValue(source);
                    return true;
                }
                PropertyInfo p = t.GetProperty(member, flags | BindingFlags.DeclaredOnly);
                if (p != null && p.GetIndexParameters().Length == 0)
                {
                    value = p.GetValue(source);
                    return true;
                }
            }
            value = null;
            return false;
        }

        static string Format(object value)
        {
            // Order matters: string is matched before IEnumerable, so it prints quoted and not as
            // a list of characters.
            switch (value)
            {
                case null:
                    return "null";
                case Vector3 v:
                    // Invariant culture, at most three decimals, for example (1.5, 0, -10).
                    return string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", v.x, v.y, v.z);
                case Vector2 v:
                    return string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###})", v.x, v.y);
                case float f:
                    return f.ToString("0.####", CultureInfo.InvariantCulture);
                // A destroyed Unity object counts as false, so it prints "null" like a missing
                // one.
                case Object o:
                    return o ? o.name : "null";
                case string s:
                    return "\"" + s + "\"";
                case System.Collections.IEnumerable list:
                    return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
                default:
                    return System.Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        static object Convert(string text, Type type)
        {
            if (type == typeof(string)) return text;
            // Enum names ignore case.
            if (type.IsEnum) return Enum.Parse(type, text, true);
            if (type == typeof(float)) return Float(text);
            // A colour is read as an HTML colour string such as "#FF0000". Text that fails to
            // parse falls through to ChangeType.
            if (type == typeof(Color) && ColorUtility.TryParseHtmlString(text, out Color c)) return c;
            return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        static float Float(string text)
        {
            // Invariant culture, so "0.5" reads the same under any machine locale.
            return float.Parse(text, CultureInfo.InvariantCulture);
        }

        static int Int(List<string> a, int index, int fallback)
        {
            // A missing argument gives the fallback. One that is not a number throws, and the
            // command is reported as an error.
            return a.Count > index ? int.Parse(a[index], CultureInfo.InvariantCulture) : fallback;
        }

        /// <summary>Splits on spaces; "double quotes" keep a name with spaces in one word.</summary>
        static List<string> Split(string line)
        {
            List<string> words = new List<string>();
            StringBuilder word = null;
            bool quoted = false;
            foreach (char ch in line.Trim())
            {
                // Quotes are dropped and only switch spaces on and off as separators. "" gives an
                // empty word, a"b c"d gives the single word "ab cd", and an unclosed quote runs to
                // the end of the line.
                if (ch == '"')
                {
                    quoted = !quoted;
                    word = word ?? new StringBuilder();
                    continue;
                }
                if (char.IsWhiteSpace(ch) && !quoted)
                {
                    if (word != null) words.Add(word.ToString());
                    word = null;
                    continue;
                }
                (word = word ?? new StringBuilder()).Append(ch);
            }
            if (word != null) words.Add(word.ToString());
            return words;
        }
    }
}
