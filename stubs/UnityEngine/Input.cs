// Part of the stand-in for the Unity engine: Input (mouse and touches, set by the host instead of a device).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 rawPosition { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    /// <summary>
    /// Host-facing: mousePosition is settable; PressMouse/ReleaseMouse make GetMouseButtonDown(0)/Up(0)
    /// true during the next frame only; SetTouches sets the touches (kept until changed).
    /// </summary>
    public static class Input
    {
        static bool pendingDown, pendingUp, down, up, held;
        static Touch[] touchList = new Touch[0];

        public static Vector3 mousePosition { get; set; }
        public static bool mousePresent => true;
        public static bool touchSupported => true;
        public static bool multiTouchEnabled { get; set; } = true;
        public static int touchCount => touchList.Length;
        public static Touch[] touches => (Touch[])touchList.Clone();
        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= touchList.Length) throw new ArgumentException("Index out of bounds.");
            return touchList[index];
        }
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static bool GetMouseButton(int button) => button == 0 && (held || down);
        public static bool anyKey => held;
        public static bool anyKeyDown => down;
        public static float GetAxis(string axisName) => 0f;
        public static float GetAxisRaw(string axisName) => 0f;
        public static bool GetButtonDown(string buttonName) => false;
        public static bool GetButtonUp(string buttonName) => false;
        public static bool GetButton(string buttonName) => false;

        /// <summary>Host-facing: presses the (left) mouse button at pos; GetMouseButtonDown(0) is true in the next frame.</summary>
        public static void PressMouse(Vector3 pos) { mousePosition = pos; pendingDown = true; }
        /// <summary>Host-facing: releases the mouse button at pos; GetMouseButtonUp(0) is true in the next frame.</summary>
        public static void ReleaseMouse(Vector3 pos) { mousePosition = pos; pendingUp = true; }
        /// <summary>Host-facing: the current touches (none to clear them).</summary>
        public static void SetTouches(params Touch[] touches) { touchList = touches ?? new Touch[0]; }

        internal static void BeginFrame()
        {
            down = pendingDown; up = pendingUp;
            pendingDown = pendingUp = false;
            if (down) held = true;
            if (up) held = false;
        }
        internal static void EndFrame() { down = up = false; }
        internal static void Clear()
        {
            pendingDown = pendingUp = down = up = held = false;
            mousePosition = Vector3.zero;
            touchList = new Touch[0];
        }
    }
}
