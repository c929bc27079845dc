// Stand-in for UnityEngine.Mathf (Unity's engine is not available here): only the members the game calls, doing the real math.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public const float PI = MathF.PI;
        public const float Deg2Rad = MathF.PI / 180f;

        public static int FloorToInt(float f)
        {
            return (int)MathF.Floor(f);
        }

        public static float Abs(float f)
        {
            return MathF.Abs(f);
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

        public static float Clamp01(float value)
        {
            return Clamp(value, 0f, 1f);
        }

        public static float Min(float a, float b)
        {
            return a < b ? a : b;
        }

        public static float Max(float a, float b)
        {
            return a > b ? a : b;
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

    }
}
