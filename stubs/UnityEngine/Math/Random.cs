// Stand-in for UnityEngine.Random (Unity's engine is not available here): only the members the game calls, seedable for repeatable runs.
using System;

namespace UnityEngine
{
    public static class Random
    {
        private static System.Random generator = new System.Random(Environment.TickCount);

        // Restarts the sequence; the same seed always gives the same sequence.
        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        // A float in [0, 1], both ends included.
        public static float value
        {
            get { return (float)(generator.Next(0, (1 << 24) + 1) / (double)(1 << 24)); }
        }

        // A float between min and max, both ends included.
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        // An int from min up to but not including max; min itself when max <= min.
        public static int Range(int min, int max)
        {
            if (min >= max)
            {
                return min;
            }
            return generator.Next(min, max);
        }

        // A point on the surface of the unit sphere, uniformly distributed.
        public static Vector3 onUnitSphere
        {
            get
            {
                double z = 2.0 * generator.NextDouble() - 1.0;
                double angle = 2.0 * Math.PI * generator.NextDouble();
                double radius = Math.Sqrt(1.0 - z * z);
                return new Vector3((float)(radius * Math.Cos(angle)), (float)(radius * Math.Sin(angle)), (float)z);
            }
        }

        // A point inside the unit sphere (radius 1), uniformly distributed.
        public static Vector3 insideUnitSphere
        {
            get
            {
                Vector3 direction = onUnitSphere;
                float distance = (float)Math.Cbrt(generator.NextDouble());
                return direction * distance;
            }
        }

        // A random rotation; here the same uniform distribution as rotationUniform.
        public static Quaternion rotation
        {
            get { return rotationUniform; }
        }

        // A rotation drawn uniformly from all rotations (Shoemake's method).
        public static Quaternion rotationUniform
        {
            get
            {
                double u1 = generator.NextDouble();
                double u2 = 2.0 * Math.PI * generator.NextDouble();
                double u3 = 2.0 * Math.PI * generator.NextDouble();
                double a = Math.Sqrt(1.0 - u1);
                double b = Math.Sqrt(u1);
                return new Quaternion(
                    (float)(a * Math.Sin(u2)),
                    (float)(a * Math.Cos(u2)),
                    (float)(b * Math.Sin(u3)),
                    (float)(b * Math.Cos(u3)));
            }
        }
    }
}
