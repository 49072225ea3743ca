/*
 * Draws the current single-finger swipe as a LineRenderer trail, placing each moved touch point
 * cameraDistance in front of the main camera. Recording is allowed from GameManager's startRound
 * until beginStrike. The line clears when the touch ends, while the static lastSwipe keeps the
 * last swipe's world points and colors until the next swipe begins.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(LineRenderer))]
public class SwipeVisualizer : MonoBehaviour
{
    LineRenderer lineRenderer = null;
    int vertexCount = 0;
    bool stopped = true;
    static SwipeVisualizer instance;

    public float cameraDistance = 1;
    
    public static LastSwipe lastSwipe = new LastSwipe();

    // Use this for initialization
    private void Start()
    {
        instance = this;
        GameManager.beginStrike.AddListener(End);
        GameManager.startRound.AddListener(Begin);
        lineRenderer = GetComponent<LineRenderer>();
        lineRenderer.SetVertexCount(vertexCount);
    }

    // Update is called once per frame
    private void Update()
    {
        if (Input.touchCount == 1)
        {
            Touch touch = Input.GetTouch(0);

            // Points are skipped while timeScale is zero, so a paused game adds nothing to the
            // trail.
            if (touch.phase == TouchPhase.Moved && !stopped && Time.timeScale > 0)
            {
                AddNewPosition(touch.position);
            }
            else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                lineRenderer.SetVertexCount(vertexCount = 0);
            }
        }
    }

    void AddNewPosition(Vector3 screenPoint)
    {
        // The first point of a new swipe discards the previous swipe's stored positions.
        if (vertexCount == 0) lastSwipe.positions.Clear();
        lineRenderer.SetVertexCount(++vertexCount);
        Vector3 worldPoint = Camera.main.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, cameraDistance));
        lineRenderer.SetPosition(vertexCount - 1, worldPoint);
        lastSwipe.positions.Add(worldPoint);
    }

    public void SetColors (Color startColor, Color endColor)
    {
        // Colors are mirrored into lastSwipe so they stay available alongside its positions.
        lineRenderer.SetColors(startColor, endColor);
        lastSwipe.startColor = startColor;
        lastSwipe.endColor = endColor;
    }

    void Begin ()
    {
        stopped = false;
    }

    void End ()
    {
        stopped = true;
    }

    public class LastSwipe
    {
        public Color startColor;
        public Color endColor;

        public List<Vector3> positions = new List<Vector3>();
    }
}
