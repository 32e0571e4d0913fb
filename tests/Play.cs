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
            SaveFolder = saveFolder ?? Path.Combine(Path.GetTempPath(), "unity-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", SaveFolder);
            runner = new Runner(Output);
            runner.Start(scene);
        }

        public string SaveFolder { get; }

        /// <summary>Runs command lines; returns what the last one printed.</summary>
        public string Do(params string[] lines)
        {
            int before = Output.ToString().Length;
            foreach (string line in lines) runner.Execute(line);
            return Output.ToString().Substring(before).Trim();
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
