// Replaces the ScreenshotManager plug-in. The renderer is not rebuilt, so the screenshot is a
// blank placeholder PNG of the screen's size, saved as ALBUM/FILE.png under the working folder.
using System.Collections;
using System.IO;
using System.IO.Compression;
using System.Text;
using UnityEngine;

public class ScreenshotManager : MonoBehaviour
{
	public static IEnumerator Save(string fileName, string albumName = "MyScreenshots", bool callback = false)
	{
		// The frame is drawn before it is taken.
		yield return null;
		Directory.CreateDirectory(albumName);
		using (FileStream file = File.Create(Path.Combine(albumName, fileName + ".png"))) {
			file.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			Big(header, 0, (uint)Screen.width);
			Big(header, 4, (uint)Screen.height);
			header[8] = 8; // 8 bits a channel, RGB
			header[9] = 2;
			Chunk(file, "IHDR", header);
			MemoryStream pixels = new MemoryStream();
			using (ZLibStream zlib = new ZLibStream(pixels, CompressionLevel.Optimal))
				for (int y = 0; y < Screen.height; y++)
					zlib.Write(new byte[1 + Screen.width * 3], 0, 1 + Screen.width * 3);
			Chunk(file, "IDAT", pixels.ToArray());
			Chunk(file, "IEND", new byte[0]);
		}
	}

	static void Chunk(Stream file, string type, byte[] data)
	{
		byte[] chunk = new byte[12 + data.Length];
		Big(chunk, 0, (uint)data.Length);
		Encoding.ASCII.GetBytes(type).CopyTo(chunk, 4);
		data.CopyTo(chunk, 8);
		uint crc = 0xffffffff;
		for (int i = 4; i < 8 + data.Length; i++) {
			crc ^= chunk[i];
			for (int k = 0; k < 8; k++)
				crc = (crc & 1) != 0 ? 0xedb88320 ^ (crc >> 1) : crc >> 1;
		}
		Big(chunk, 8 + data.Length, ~crc);
		file.Write(chunk, 0, chunk.Length);
	}

	static void Big(byte[] buffer, int offset, uint value)
	{
		for (int i = 0; i < 4; i++)
			buffer[offset + i] = (byte)(value >> (24 - 8 * i));
	}
}
