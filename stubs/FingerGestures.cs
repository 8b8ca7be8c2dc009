// Stand-in for the FingerGestures plug-in (not the real plug-in): the static events that the app subscribes
// to, raised by an instance in the scene from the stand-in's touches (finger down, drag, swipe).
using System.Collections.Generic;
using UnityEngine;

public class FingerGestures : MonoBehaviour
{
    public enum SwipeDirection { Right, Left, Up, Down }
    public delegate void FingerDownHandler(int fingerIndex, Vector2 fingerPos);
    public delegate void SwipeHandler(Vector2 startPos, SwipeDirection direction, float velocity);
    public delegate void DragBeginHandler(Vector2 fingerPos, Vector2 startPos);
    public delegate void DragMoveHandler(Vector2 fingerPos, Vector2 delta);
    public delegate void DragEndHandler(Vector2 fingerPos);
    public static event FingerDownHandler OnFingerDown;
    public static event SwipeHandler OnSwipe;
    public static event DragBeginHandler OnDragBegin;
    public static event DragMoveHandler OnDragMove;
    public static event DragEndHandler OnDragEnd;

    public float dragThreshold = 5, minSwipeVelocity = 150;
    class Finger { public Vector2 start; public float startTime; public bool dragging; }
    readonly Dictionary<int, Finger> fingers = new Dictionary<int, Finger>();

    public void Update()
    {
        if (Input.touchCount != 1) { fingers.Clear(); return; }   // one-finger gestures only
        Touch t = Input.GetTouch(0);
        if (t.phase == TouchPhase.Began)
        {
            fingers[t.fingerId] = new Finger { start = t.position, startTime = Time.time };
            OnFingerDown?.Invoke(t.fingerId, t.position);
            return;
        }
        if (!fingers.TryGetValue(t.fingerId, out Finger f)) return;
        if (t.phase == TouchPhase.Moved)
        {
            if (!f.dragging && Vector2.Distance(t.position, f.start) >= dragThreshold) { f.dragging = true; OnDragBegin?.Invoke(t.position, f.start); }
            if (f.dragging) OnDragMove?.Invoke(t.position, t.deltaPosition);
        }
        else if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
        {
            fingers.Remove(t.fingerId);
            if (f.dragging) OnDragEnd?.Invoke(t.position);
            Vector2 move = t.position - f.start;
            float velocity = move.magnitude / Mathf.Max(Time.time - f.startTime, Time.deltaTime);
            if (move.magnitude >= dragThreshold && velocity >= minSwipeVelocity)
                OnSwipe?.Invoke(f.start, Mathf.Abs(move.x) > Mathf.Abs(move.y) ? (move.x > 0 ? SwipeDirection.Right : SwipeDirection.Left)
                    : (move.y > 0 ? SwipeDirection.Up : SwipeDirection.Down), velocity);
        }
    }
}
