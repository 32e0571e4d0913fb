/*
 * Starts the player on a scene in this process, points its persistent data path at a save folder
 * through an environment variable, and feeds it command lines whose printed text collects in
 * Output. NewRun starts a separate dotnet process on the same folder to see what survives a
 * restart, and the static helpers read objects by name from the running engine. The environment
 * variable and the engine state are process-wide, so the assembly turns off parallel test runs.
 */
using System;
using System.IO;
using Player;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Starts the player on a scene, in a fresh save folder, and drives it with player commands.</summary>
    public sealed class Play
    {
        readonly Runner runner;
        public readonly StringWriter Output = new StringWriter();

        public Play(string scene, string saveFolder = null)
        {
            // Passing a folder lets a second Play reuse what an earlier one saved. Otherwise a new
            // folder name is built under the temp path from a hyphen-free GUID.
            SaveFolder = saveFolder ?? Path.Combine(Path.GetTempPath(), "unity-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", SaveFolder);
            runner = new Runner(Output);
            runner.Start(scene);
        }

        public string SaveFolder { get; }

        /// <summary>Runs command lines; returns what the last one printed.</summary>
        public string Do(params string[] lines)
        {
            // The returned text is everything written during this call, for all the given lines
            // together, trimmed at both ends.
            int before = Output.ToString().Length;
            foreach (string line in lines) runner.Execute(line);
            return Output.ToString().Substring(before).Trim();
        }

        /// <summary>A new run of the player, as its own process, on the same save folder; returns what it printed.</summary>
        public static string NewRun(string scene, string saveFolder, params string[] lines)
        {
            var start = new System.Diagnostics.ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "player.dll") + "\" " + scene)
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                UseShellExecute = false,
            };
            start.Environment["UNITY_PERSISTENT_DATA_PATH"] = saveFolder;
            using var process = System.Diagnostics.Process.Start(start);
            // Quit is appended after the given lines and stdin is then closed, so the child has no
            // further input to wait for.
            process.StandardInput.Write(string.Join("\n", lines) + "\nquit\n");
            process.StandardInput.Close();
            // Standard output is read to the end before WaitForExit, so a full output pipe cannot
            // stall the child.
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }

        public static bool Active(string name)
        {
            return UnityStandIn.EngineLoop.FindAny(name).activeInHierarchy;
        }

        public static string Text(string name)
        {
            return Get<UnityEngine.UI.Text>(name).text;
        }

        public static Vector3 Position(string name)
        {
            return UnityStandIn.EngineLoop.FindAny(name).transform.position;
        }

        public static T Get<T>(string name) where T : Component
        {
            return UnityStandIn.EngineLoop.FindAny(name).GetComponent<T>();
        }

        public static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.001f)
        {
            Assert.True(Vector3.Distance(expected, actual) < tolerance, "expected " + expected.ToString("F3") + " but was " + actual.ToString("F3"));
        }
    }
}
