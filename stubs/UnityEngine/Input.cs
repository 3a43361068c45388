// Part of the stand-in for the Unity engine: Input (the mouse, set by the host instead of a device; no touches).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1 }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    /// <summary>
    /// Host-facing: mousePosition is settable; PressMouse/ReleaseMouse make GetMouseButtonDown(0)/Up(0)
    /// true during the next frame only.
    /// </summary>
    public static class Input
    {
        static bool pendingDown, pendingUp, down, up;
        static Touch[] touchList = new Touch[0];

        public static Vector3 mousePosition { get; set; }
        public static int touchCount => touchList.Length;
        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= touchList.Length) throw new ArgumentException("Index out of bounds.");
            return touchList[index];
        }
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;

        /// <summary>Host-facing: presses the (left) mouse button at pos; GetMouseButtonDown(0) is true in the next frame.</summary>
        public static void PressMouse(Vector3 pos) { mousePosition = pos; pendingDown = true; }
        /// <summary>Host-facing: releases the mouse button at pos; GetMouseButtonUp(0) is true in the next frame.</summary>
        public static void ReleaseMouse(Vector3 pos) { mousePosition = pos; pendingUp = true; }

        internal static void BeginFrame()
        {
            down = pendingDown; up = pendingUp;
            pendingDown = pendingUp = false;
        }
        internal static void EndFrame() { down = up = false; }
        internal static void Clear()
        {
            pendingDown = pendingUp = down = up = false;
            mousePosition = Vector3.zero;
            touchList = new Touch[0];
        }
    }
}
