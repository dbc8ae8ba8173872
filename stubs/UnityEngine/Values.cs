// Stand-in for the Unity engine's value types, random numbers and time (the engine is absent here).
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
			float distance = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
			if (distance <= maxDistanceDelta)
				return target;
			float part = maxDistanceDelta / distance;
			return new Vector3(current.x + dx * part, current.y + dy * part, current.z + dz * part);
		}

		/// <summary>
		/// Compares the components exactly, unlike Unity, whose == also treats vectors within a
		/// tiny distance of each other as equal.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object other) { return other is Vector3 v && v == this; }
		public override int GetHashCode() { return (x, y, z).GetHashCode(); }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public static class Random
	{
		private static System.Random generator = new System.Random();

		public static void InitState(int seed)
		{
			generator = new System.Random(seed);
		}

		/// <summary>Leaves out the maximum.</summary>
		public static int Range(int minInclusive, int maxExclusive)
		{
			return maxExclusive <= minInclusive ? minInclusive : generator.Next(minInclusive, maxExclusive);
		}

		/// <summary>Takes both ends.</summary>
		public static float Range(float minInclusive, float maxInclusive)
		{
			// Gives one of 1000001 evenly spaced values, unlike Unity, whose float range is not
			// limited to such steps.
			return minInclusive + (maxInclusive - minInclusive) * generator.Next(1000001) / 1000000f;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>The frame's seconds times timeScale.</summary>
		public static float deltaTime { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
