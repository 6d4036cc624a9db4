// Replacement of the SimpleGesture helper (not its maker's code): calls pan callbacks each frame two or more touches move, from a hidden in-scene updater.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GestureInfoPan
{
    public Vector2 deltaDirection; // the fingers' average movement this frame, in screen pixels
}

public static class SimpleGesture
{
    static SimpleGestureUpdater updater;

    public static void WhilePanning(Action<GestureInfoPan> callback)
    {
        if (updater == null)
        {
            updater = new GameObject("~SimpleGesture").AddComponent<SimpleGestureUpdater>();
        }
        updater.panning.Add(callback);
    }
}

class SimpleGestureUpdater : MonoBehaviour
{
    internal readonly List<Action<GestureInfoPan>> panning = new List<Action<GestureInfoPan>>();

    void Update()
    {
        int n = Input.touchCount;
        if (n < 2)
        {
            return;
        }
        float x = 0, y = 0;
        bool moved = false;
        for (int i = 0; i < n; i++)
        {
            var d = Input.GetTouch(i).deltaPosition;
            x += d.x;
            y += d.y;
            moved |= d.x != 0 || d.y != 0;
        }
        if (!moved)
        {
            return;
        }
        var info = new GestureInfoPan { deltaDirection = new Vector2(x / n, y / n) };
        foreach (var callback in panning.ToArray())
        {
            callback(info);
        }
    }
}
