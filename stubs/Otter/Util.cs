// Stand-in for Otter's small helpers: random numbers, distances, angles, points and vectors.
using System;

namespace Otter
{
    public static class Rand
    {
        static readonly Random random = new Random();

        // From min up to, but not including, max.
        public static int Int(int min, int max) => random.Next(min, max);

        public static float Float(float min, float max) => min + (float)random.NextDouble() * (max - min);

        public static float Angle => Float(0, 360);
    }

    public static class Util
    {
        public static float Distance(Entity a, Entity b) => (float)Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
    }

    public static class MathHelper
    {
        public static float ToDegrees(float radians) => radians * 180f / (float)Math.PI;

        public static float ToRadians(float degrees) => degrees * (float)Math.PI / 180f;
    }

    public struct Point
    {
        public int X, Y;

        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }
    }

    public struct Vector2
    {
        public float X, Y;

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }
    }
}
