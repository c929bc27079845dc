// Stand-in for UnityEngine.Mathf (Unity's engine is not available here): only the members the game calls, doing the real math.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public const float PI = MathF.PI;
        public const float Deg2Rad = MathF.PI / 180f;
        public const float Rad2Deg = 180f / MathF.PI;
        public const float Epsilon = float.Epsilon;
        public const float Infinity = float.PositiveInfinity;
        public const float NegativeInfinity = float.NegativeInfinity;

        public static int FloorToInt(float f)
        {
            return (int)MathF.Floor(f);
        }

        public static int CeilToInt(float f)
        {
            return (int)MathF.Ceiling(f);
        }

        // Halfway values go to the even integer, as Unity documents.
        public static int RoundToInt(float f)
        {
            return (int)MathF.Round(f, MidpointRounding.ToEven);
        }

        public static float Abs(float f)
        {
            return MathF.Abs(f);
        }

        public static int Abs(int value)
        {
            return Math.Abs(value);
        }

        public static float Clamp(float value, float min, float max)
        {
            if (value < min)
            {
                return min;
            }
            if (value > max)
            {
                return max;
            }
            return value;
        }

        public static int Clamp(int value, int min, int max)
        {
            if (value < min)
            {
                return min;
            }
            if (value > max)
            {
                return max;
            }
            return value;
        }

        public static float Clamp01(float value)
        {
            return Clamp(value, 0f, 1f);
        }

        // t is clamped to [0, 1].
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Clamp01(t);
        }

        public static float Min(float a, float b)
        {
            return a < b ? a : b;
        }

        public static int Min(int a, int b)
        {
            return a < b ? a : b;
        }

        public static float Max(float a, float b)
        {
            return a > b ? a : b;
        }

        public static int Max(int a, int b)
        {
            return a > b ? a : b;
        }

        public static float Sqrt(float f)
        {
            return MathF.Sqrt(f);
        }

        public static float Sin(float f)
        {
            return MathF.Sin(f);
        }

        public static float Cos(float f)
        {
            return MathF.Cos(f);
        }

        public static float Tan(float f)
        {
            return MathF.Tan(f);
        }

        public static float Atan2(float y, float x)
        {
            return MathF.Atan2(y, x);
        }

        // Unity returns 1 for zero as well as for positive values.
        public static float Sign(float f)
        {
            return f >= 0f ? 1f : -1f;
        }

        // True when a and b differ by less than a tiny amount relative to their size.
        public static bool Approximately(float a, float b)
        {
            return Abs(b - a) < Max(1e-6f * Max(Abs(a), Abs(b)), Epsilon * 8f);
        }
    }
}
