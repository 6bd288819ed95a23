// Stand-in for the PlayStation Mobile runtime (Sce.PlayStation.Core): the vector
// types and float math that GardeRa calls, written from its calls.
using System;
using System.IO;

namespace Sce.PlayStation.Core
{
	public struct Vector2
	{
		public float X;
		public float Y;

		public Vector2(float x, float y)
		{
			X = x;
			Y = y;
		}

		public Vector2 Normalize()
		{
			float length = FMath.Sqrt(X * X + Y * Y);
			return new Vector2(X / length, Y / length);
		}

		public static Vector2 operator *(Vector2 v, float f)
		{
			return new Vector2(v.X * f, v.Y * f);
		}
	}

	public struct Vector3
	{
		public float X;
		public float Y;
		public float Z;

		public Vector3(float x, float y, float z)
		{
			X = x;
			Y = y;
			Z = z;
		}

		public Vector3 Normalize()
		{
			float length = FMath.Sqrt(X * X + Y * Y + Z * Z);
			return new Vector3(X / length, Y / length, Z / length);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
		}

		public static Vector3 operator *(Vector3 v, float f)
		{
			return new Vector3(v.X * f, v.Y * f, v.Z * f);
		}
	}

	public struct Vector4
	{
		public float X;
		public float Y;
		public float Z;
		public float W;

		public static readonly Vector4 One = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);

		public Vector4(float x, float y, float z, float w)
		{
			X = x;
			Y = y;
			Z = z;
			W = w;
		}
	}

	public static class FMath
	{
		public const float PI = (float)Math.PI;

		public static float Sin(float x) { return (float)Math.Sin(x); }
		public static float Cos(float x) { return (float)Math.Cos(x); }
		public static float Sqrt(float x) { return (float)Math.Sqrt(x); }
	}

	// The device's read-only /Application/ folder: the Application/ folder beside the executable.
	internal static class DeviceFiles
	{
		public static string Open(string path)
		{
			string local = path.StartsWith("/Application/")
				? Path.Combine(AppContext.BaseDirectory, "Application", path.Substring("/Application/".Length))
				: path;
			if (!File.Exists(local))
				throw new FileNotFoundException("file not found on the device: " + path, path);
			return local;
		}
	}
}
