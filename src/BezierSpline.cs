using UnityEngine;

/// <summary>
/// A cubic Bézier spline: points 0-3 are the first curve, each further three points add a curve that
/// starts at the previous end point. Points are relative to the object's position; t runs 0..1.
/// </summary>
public class BezierSpline : MonoBehaviour
{
    public Vector3[] points;

    private int CurveCount
    {
        get { return (points.Length - 1) / 3; }
    }

    public Vector3 GetPoint(float t)
    {
        int i = Locate(ref t);
        float u = 1f - t;
        return transform.position + points[i] * (u * u * u) + points[i + 1] * (3f * u * u * t)
            + points[i + 2] * (3f * u * t * t) + points[i + 3] * (t * t * t);
    }

    public Vector3 GetVelocity(float t)
    {
        int i = Locate(ref t);
        float u = 1f - t;
        return (points[i + 1] - points[i]) * (3f * u * u) + (points[i + 2] - points[i + 1]) * (6f * u * t)
            + (points[i + 3] - points[i + 2]) * (3f * t * t);
    }

    public Vector3 GetDirection(float t)
    {
        return GetVelocity(t).normalized;
    }

    /// <summary>Turns t over the whole spline into the first point of its curve and t within it.</summary>
    private int Locate(ref float t)
    {
        int curve = Mathf.Min((int) (Mathf.Clamp01(t) * CurveCount), CurveCount - 1);
        t = Mathf.Clamp01(t) * CurveCount - curve;
        return curve * 3;
    }
}
