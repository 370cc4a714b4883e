// Stands in for the Unity engine's screen and renderer: a blank screen of a fixed size, read into
// textures that encode to real PNG files.
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public class Texture2D
	{
		int width, height;
		byte[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 4];
		}

		/// <summary>
		/// Copies the source rectangle of the screen to destX, destY. Nothing renders to the stand-in
		/// screen, so every pixel read is opaque black.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int y = 0; y < (int)source.height && destY + y < height; y++)
				for (int x = 0; x < (int)source.width && destX + x < width; x++)
					pixels[((destY + y) * width + destX + x) * 4 + 3] = 255;
		}

		public void Apply() { }

		public byte[] EncodeToPNG()
		{
			MemoryStream png = new MemoryStream();
			new ImageWriter().WritePng(pixels, width, height, ColorComponents.RedGreenBlueAlpha, png);
			return png.ToArray();
		}
	}
}
