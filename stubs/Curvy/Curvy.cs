// Stand-in for Curvy (FluffyUnderware.Curvy): the asset-store spline library can't be had here; a spline
// runs straight through its control points, and a controller moves along it at Speed units per second.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FluffyUnderware.Curvy
{
    // A control point: a direct child of a CurvySpline.
    public class CurvySplineSegment : MonoBehaviour
    {
    }

    public class CurvySpline : MonoBehaviour
    {
        // World positions of the direct children that carry a CurvySplineSegment, in child order.
        internal List<Vector3> ControlPoints()
        {
            List<Vector3> points = new List<Vector3>();
            for (int i = 0; i < transform.childCount; i++)
            {
                Transform child = transform.GetChild(i);
                if (child.GetComponent<CurvySplineSegment>() != null)
                {
                    points.Add(child.position);
                }
            }
            return points;
        }
    }
}

namespace FluffyUnderware.Curvy.Controllers
{
    public class SplineController : MonoBehaviour
    {
        [SerializeField] private CurvySpline m_Spline;
        [SerializeField] private float m_Speed;
        private float distance;

        public CurvySpline Spline
        {
            get { return m_Spline; }
            set
            {
                m_Spline = value;
                distance = 0f;
                Move(0f);
            }
        }

        public float Speed
        {
            get { return m_Speed; }
            set { m_Speed = value; }
        }

        private void Update()
        {
            Move(m_Speed * Time.deltaTime);
        }

        // Moves by `step` along the polyline (back when negative), stopping at the ends, facing along it.
        private void Move(float step)
        {
            if (m_Spline == null)
            {
                return;
            }
            List<Vector3> points = m_Spline.ControlPoints();
            if (points.Count == 0)
            {
                return;
            }
            float length = 0f;
            for (int i = 1; i < points.Count; i++)
            {
                length += Vector3.Distance(points[i - 1], points[i]);
            }
            distance = Math.Max(0f, Math.Min(distance + step, length));
            float left = distance;
            for (int i = 1; i < points.Count; i++)
            {
                Vector3 d = points[i] - points[i - 1];
                float seg = d.magnitude;
                if (seg <= 0f)
                {
                    continue;
                }
                transform.rotation = Quaternion.LookRotation(d);
                if (left <= seg || i == points.Count - 1)
                {
                    transform.position = points[i - 1] + d * (Math.Min(left, seg) / seg);
                    return;
                }
                left -= seg;
            }
            transform.position = points[0];
        }
    }
}

namespace FluffyUnderware.Curvy.Generator
{
    // The mesh generator: here it only keeps `enabled`.
    public class CurvyGenerator : MonoBehaviour
    {
    }
}
