/*
 * Draws a path as joined two-point segments, one per child LineRenderer; Start collects and sizes
 * the renderers, so it must run before DrawLines.
 */
using UnityEngine;

public class HighlightLine : MonoBehaviour
{
    public Vector3[] path;
    public LineRenderer[] lineRenderers;

    public int total = 5;

    public void DrawLines() {
        for (int i = 0; i < lineRenderers.Length; i++) {
            LineRenderer item = lineRenderers[i];
            item.enabled = true;
            // Segment i runs from path[i] to path[i+1], so path needs one more point than there
            // are renderers.
            item.SetPosition(0, path[i]);
            item.SetPosition(1, path[i + 1]);
        }
    }

    void Update() {
    }

    public void SetVisible(bool visible) {
        foreach (LineRenderer item in lineRenderers) {
            item.enabled = visible;
        }
    }

    void Start() {
        lineRenderers = GetComponentsInChildren<LineRenderer>();
        foreach (LineRenderer item in lineRenderers) {
            item.SetWidth(0.02f, 0.02f);
            item.SetVertexCount(2);
        }
    }
}
