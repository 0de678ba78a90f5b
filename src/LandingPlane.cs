/*
 * Flies a plane along a Bezier spline at even speed. FlyOff rebuilds a curve that maps elapsed
 * fraction to spline parameter by measured arc length. The Fly coroutine then moves and turns the
 * plane each frame for three seconds, triggering Grow at the start and Shrink near the end.
 */
using System.Collections;
using UnityEngine;
using Mediators;

public class LandingPlane : MonoBehaviour
{
    public BezierSpline path;
    public Transform plane;

    public AnimationCurve normaliser;

    public Animator anim;

    public bool autoPlay = false;

    void Start()
    {
        if(autoPlay)
        {
            FlyOff();
        }
    }

    public void FlyOff()
    {
        // Rebuilt on each flight with zero offset, so the sampled points lie on the path itself.
        normaliser = CreateNormaliseCurve(0);
        StartCoroutine(Fly());

        AudioController.Instance.PlaySound("Plane");
    }

    IEnumerator Fly()
    {
        anim.SetTrigger("Grow");

        bool shrinking = false;

        float startTime = Time.time;
        float t = 0;
        float dur = 3.0f;
        // The loop ends once the curve returns 1, which its last key gives at elapsed fraction 1,
        // three seconds in.
        while (t < 1f)
        {
            t =(Time.time - startTime) / dur;
            t = normaliser.Evaluate(t);

            MovePlane(t);

            // Fires Shrink only once, on the first frame past 0.94 of the path parameter.
            if (t > 0.94f && !shrinking)
            {
                shrinking = true;
                anim.SetTrigger("Shrink");
            }

            yield return null;
        }
    }

    void MovePlane(float normPos)
    {
        plane.position = path.GetPoint(normPos);

        Vector3 velocity = path.GetVelocity(normPos).normalized;
        // Turns the plane about Z so its local x axis follows the travel direction; a velocity of
        // (0,1) gives 90 degrees.
        float angle = Mathf.Atan2(velocity.y, velocity.x) * Mathf.Rad2Deg;
        plane.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
    }

    AnimationCurve CreateNormaliseCurve(float radius)
    {
        // Samples 100 points at parameters 0 to 1 in steps of 1/99 and accumulates distance. Each
        // key swaps the pair, so its time is the length fraction and its value the parameter.
        // Evaluate then answers which parameter reaches a given fraction of the route.
        float[] lengths = new float[100];
        float totalLength = 0;
        Vector3 lastPoint = path.GetPoint(0);

        for (int i = 0; i < lengths.Length; i++)
        {
            Vector3 point = GetOffsetPos(i / (float) (lengths.Length - 1), radius);
            float length = Vector3.Distance(lastPoint, point);
            totalLength += length;
            lengths[i] = totalLength;
            lastPoint = point;
        }

        Vector2[] points = new Vector2[lengths.Length];

        for (int i = 0; i < points.Length; i++)
        {
            points[i] = new Vector2(i / (float) (points.Length - 1), lengths[i] / totalLength);
        }

        Keyframe[] keyframes = new Keyframe[points.Length];

        for (int i = 0; i < keyframes.Length; i++)
        {
            keyframes[i] = new Keyframe(points[i].y, points[i].x);
            keyframes[i].tangentMode = 2;
        }

        AnimationCurve curve = new AnimationCurve(keyframes);

        for (int i = 0; i < keyframes.Length; i++)
        {
            curve.SmoothTangents(i, 0);
        }

        return curve;
    }

    public static Vector3 FindPerpendicular(Vector3 dir)
    {
        // Rotates a direction 90 degrees counterclockwise in the XY plane: (1,0,0) gives (0,1,0).
        return -Vector3.Cross(dir, Vector3.forward).normalized;
    }

    Vector3 GetOffsetPos(float time, float offset)
    {
        Vector3 pos = path.GetPoint(time);
        Vector3 dir = FindPerpendicular(path.GetDirection(time));
        pos = pos + (dir * offset);
        return pos;
    }
}
