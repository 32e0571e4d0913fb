// Stand-in for UnityTimer v1.0 (akbiggs, MIT): the hidden manager that ticks the timers; like v1.0's, it lives in a scene and its timers go with that scene.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandIn;

/// <summary>
/// Ticks every timer once a frame after the scripts' Update. The timers belong to the scene that was
/// active when the first of them was registered (v1.0's manager object lived there), so they are
/// dropped when that scene is unloaded, e.g. by a Single scene load; and on an engine reset.
/// </summary>
internal static class TimerManager
{
    static readonly List<Timer> timers = new List<Timer>();
    static readonly List<Timer> timersToAdd = new List<Timer>();
    static bool managerExists;
    static int managerSceneHandle;
    static bool sceneHooked;

    static TimerManager()
    {
        EngineLoop.Updated += Tick;
        EngineLoop.Resetting += OnResetting;
    }

    internal static void Add(Timer timer)
    {
        if (!sceneHooked)
        {
            SceneManager.sceneUnloaded += OnSceneUnloaded;
            sceneHooked = true;
        }
        if (!managerExists)
        {
            managerExists = true;
            managerSceneHandle = SceneManager.GetActiveScene().handle;
        }
        timersToAdd.Add(timer);
    }

    static void Tick()
    {
        timers.AddRange(timersToAdd);
        timersToAdd.Clear();
        foreach (Timer timer in timers.ToArray())
        {
            try
            {
                timer.Update();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
        timers.RemoveAll(t => t.IsDone);
    }

    static void OnSceneUnloaded(Scene scene)
    {
        if (!managerExists || scene.handle != managerSceneHandle) return;
        DropAll();
    }

    static void OnResetting()
    {
        DropAll();
        sceneHooked = false;
    }

    static void DropAll()
    {
        foreach (Timer timer in timers) timer.Cancel();
        foreach (Timer timer in timersToAdd) timer.Cancel();
        timers.Clear();
        timersToAdd.Clear();
        managerExists = false;
    }
}
