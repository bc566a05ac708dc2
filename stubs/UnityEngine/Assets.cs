// Stand-in for the Unity engine (UnityEngine.Texture2D, Sprite, TextAsset, AudioClip, AudioSource, WWW): assets and downloads, no renderer.
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>No pixels: keeps PNG bytes, its size read from the PNG header; a blank texture encodes as a blank PNG.</summary>
	public class Texture2D : Object
	{
		byte[] png;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// The format and mipChain arguments are ignored, unlike Unity, which uses them to create
		/// the texture.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height)
		{
		}

		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear) : this(width, height)
		{
		}

		public int width { get; private set; }

		public int height { get; private set; }

		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;

		internal static bool IsPng(byte[] data)
		{
			return data != null && data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G';
		}

		public bool LoadImage(byte[] data)
		{
			// Anything but PNG gives false and leaves the texture as it was, while Unity also
			// decodes JPG data.
			if (!IsPng(data)) {
				return false;
			}
			width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
			height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
			png = data;
			return true;
		}

		public byte[] EncodeToPNG()
		{
			return png ?? BlankPng(Math.Max(width, 1), Math.Max(height, 1));
		}

		/// <summary>Nothing is drawn here, so the screen reads blank.</summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			png = null;
		}

		/// <summary>
		/// Does nothing here; Unity uploads the texture's changed pixels to the GPU.
		/// </summary>
		public void Apply()
		{
		}

		/// <summary>A black 8-bit greyscale PNG.</summary>
		static byte[] BlankPng(int w, int h)
		{
			MemoryStream pixels = new MemoryStream();
			using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Fastest, true)) {
				byte[] row = new byte[w + 1];
				for (int y = 0; y < h; y++) {
					z.Write(row, 0, row.Length);
				}
			}
			byte[] header = new byte[13];
			Put(header, 0, w);
			Put(header, 4, h);
			header[8] = 8;
			MemoryStream file = new MemoryStream();
			file.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 }, 0, 8);
			Chunk(file, "IHDR", header);
			Chunk(file, "IDAT", pixels.ToArray());
			Chunk(file, "IEND", new byte[0]);
			return file.ToArray();
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] b = new byte[data.Length + 12];
			Put(b, 0, data.Length);
			Encoding.ASCII.GetBytes(type, 0, 4, b, 4);
			data.CopyTo(b, 8);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < b.Length - 4; i++) {
				crc ^= b[i];
				for (int k = 0; k < 8; k++) {
					crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
				}
			}
			Put(b, b.Length - 4, (int)~crc);
			s.Write(b, 0, b.Length);
		}

		static void Put(byte[] b, int at, int v)
		{
			b[at] = (byte)(v >> 24);
			b[at + 1] = (byte)(v >> 16);
			b[at + 2] = (byte)(v >> 8);
			b[at + 3] = (byte)v;
		}
	}

	public class Sprite : Object
	{
		Sprite()
		{
		}

		public Texture2D texture { get; private set; }

		public Rect rect { get; private set; }

		public Vector2 pivot { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect, pivot = pivot, name = string.Empty };
		}
	}

	public class TextAsset : Object
	{
		public TextAsset(string text)
		{
			this.text = text;
		}

		public string text { get; private set; }
	}

	public sealed class AudioClip : Object
	{
		AudioClip()
		{
		}

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			// Only the name is kept: length, channels, frequency and stream are ignored, unlike
			// Unity, which builds a clip with them.
			return new AudioClip { name = name };
		}
	}

	/// <summary>Playing prints the clip's name.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }

		public void Play()
		{
			if (!enabled || !gameObject.live) {
				Debug.LogWarning("Can not play a disabled audio source");
			} else if (clip != null) {
				Console.Out.WriteLine("Sound: " + clip.name);
			}
		}
	}

	/// <summary>http(s): a GET in the background (the http_proxy setting is honoured), done when answered;
	/// jar:file://ZIP!/ENTRY: read from the zip at once. A failure leaves bytes null, text empty and error set.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = true }) { Timeout = TimeSpan.FromSeconds(30) };
		volatile bool done;
		byte[] data;
		string failure;

		public WWW(string url)
		{
			if (url.StartsWith("http://") || url.StartsWith("https://")) {
				Task.Run(() => Get(url));
				return;
			}
			if (url.StartsWith("jar:file://")) {
				ReadJar(url.Substring("jar:file://".Length));
			} else {
				failure = "Unsupported URL: " + url;
			}
			done = true;
		}

		async Task Get(string url)
		{
			try {
				using (HttpResponseMessage answer = await client.GetAsync(url)) {
					if (answer.IsSuccessStatusCode) {
						data = await answer.Content.ReadAsByteArrayAsync();
					} else {
						failure = (int)answer.StatusCode + " " + answer.ReasonPhrase;
					}
				}
			} catch (Exception e) {
				failure = e.Message;
			}
			done = true;
		}

		void ReadJar(string location)
		{
			int bang = location.IndexOf("!/");
			try {
				using (ZipArchive zip = ZipFile.OpenRead(bang < 0 ? location : location.Substring(0, bang))) {
					ZipArchiveEntry entry = bang < 0 ? null : zip.GetEntry(location.Substring(bang + 2));
					if (entry == null) {
						failure = "Entry not found: " + location;
						return;
					}
					using (Stream s = entry.Open()) {
						MemoryStream m = new MemoryStream();
						s.CopyTo(m);
						data = m.ToArray();
					}
				}
			} catch (Exception e) {
				failure = e.Message;
			}
		}

		public bool isDone {
			get { return done; }
		}

		public byte[] bytes {
			get { return data; }
		}

		public string text {
			get { return data == null ? string.Empty : Encoding.UTF8.GetString(data).TrimStart('\uFEFF'); }
		}

		public string error {
			get { return failure; }
		}

		/// <summary>A new texture when the bytes are a PNG, else null.</summary>
		public Texture2D texture {
			get {
				if (!Texture2D.IsPng(data)) {
					return null;
				}
				Texture2D t = new Texture2D(2, 2);
				t.LoadImage(data);
				return t;
			}
		}

		/// <summary>Percent-encoding with a space as '+'.</summary>
		public static string EscapeURL(string s)
		{
			return WebUtility.UrlEncode(s);
		}
	}
}
