using UnityEngine;

namespace NortaLix
{
    /// <summary>
    /// Small vector and number helpers, called both as VectorTool.X(a, ...) and as extensions a.X(...).
    /// </summary>
    public static class VectorTool
    {
        public static float Length(this float value)
        {
            return Mathf.Abs(value);
        }

        /// <summary>
        /// The sign: 1, -1, or 0 for 0, since callers multiply a step by it.
        /// </summary>
        public static float Normal(this float value)
        {
            return value > 0f ? 1f : (value < 0f ? -1f : 0f);
        }

        public static Vector3 SetX(this Vector3 v, float x) { v.x = x; return v; }
        public static Vector3 SetY(this Vector3 v, float y) { v.y = y; return v; }
        public static Vector3 SetZ(this Vector3 v, float z) { v.z = z; return v; }
        public static Vector2 SetX(this Vector2 v, float x) { v.x = x; return v; }
        public static Vector2 SetY(this Vector2 v, float y) { v.y = y; return v; }

        public static Vector2 OffsetY(this Vector2 v, float offset)
        {
            v.y += offset;
            return v;
        }

        public static Color SetAlpha(this Color c, float alpha)
        {
            c.a = alpha;
            return c;
        }

        /// <summary>
        /// Degrees to radians.
        /// </summary>
        public static float ToPi(this float degrees)
        {
            return degrees * Mathf.Deg2Rad;
        }

        public static Vector2 VectorClockwiseRotate(this Vector2 v, float radians)
        {
            float cos = Mathf.Cos(radians), sin = Mathf.Sin(radians);
            return new Vector2(v.x * cos + v.y * sin, -v.x * sin + v.y * cos);
        }

        public static Vector3 ToV3(this Vector2 v)
        {
            return new Vector3(v.x, v.y, 0f);
        }

        public static Vector2 ToV2(this Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }

        /// <summary>
        /// True when the vector's length is the target within the tolerance.
        /// </summary>
        public static bool LengthSwitch(this Vector3 v, float target, float tolerance)
        {
            return Mathf.Abs(v.magnitude - target) <= tolerance;
        }
    }

    /// <summary>
    /// Easing curves on 0..1.
    /// </summary>
    public static class BezierTool
    {
        public static float easeOutQuintEx(float t)
        {
            t -= 1f;
            return t * t * t * t * t + 1f;
        }

        public static float easeInQuadEx(float t)
        {
            return t * t;
        }
    }

    public static class OtherTool
    {
        /// <summary>
        /// True with probability p.
        /// </summary>
        public static bool RandomSuccess(float p)
        {
            return Random.value < p;
        }
    }
}
