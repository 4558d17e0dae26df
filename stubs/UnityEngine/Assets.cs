// Engine stand-in: textures with real pixels, sprites, text assets, Resources, WWW downloads,
// PlayerPrefs kept in a file, Application, Debug. Written from how src/ calls them; see shared/ENGINE.md.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using StbImageSharp;

namespace UnityEngine
{
    public enum TextureFormat { RGBA32 = 4, ARGB32 = 5 }

    public class Texture : Object
    {
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
    }

    /// <summary>Pixels are stored bottom row first.</summary>
    public class Texture2D : Texture
    {
        private Color[] m_Pixels;

        public Texture2D(int width, int height) { Resize(width, height); }

        /// <summary>
        /// The format and mip chain are ignored, unlike in Unity; pixels are always kept as Color
        /// values.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }

        internal void Resize(int w, int h) { width = w; height = h; m_Pixels = new Color[w * h]; }

        public Color[] GetPixels() { return (Color[])m_Pixels.Clone(); }

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            Check(x, y, blockWidth, blockHeight);
            Color[] block = new Color[blockWidth * blockHeight];
            for (int row = 0; row < blockHeight; row++)
                Array.Copy(m_Pixels, (y + row) * width + x, block, row * blockWidth, blockWidth);
            return block;
        }

        public void SetPixels(Color[] colors) { SetPixels(0, 0, width, height, colors); }

        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            Check(x, y, blockWidth, blockHeight);
            if (colors.Length < blockWidth * blockHeight) throw new ArgumentException("Array size must be at least width*height");
            for (int row = 0; row < blockHeight; row++)
                Array.Copy(colors, row * blockWidth, m_Pixels, (y + row) * width + x, blockWidth);
        }

        /// <summary>
        /// Does nothing, unlike Unity, which uploads the pixels to the GPU; here SetPixels already
        /// changes what GetPixels returns.
        /// </summary>
        public void Apply() { }

        /// <summary>Decodes PNG or JPEG bytes into this texture, resizing it.</summary>
        internal bool LoadImage(byte[] data)
        {
            ImageResult img;
            try { img = ImageResult.FromMemory(data, ColorComponents.RedGreenBlueAlpha); }
            catch (Exception) { return false; }
            Resize(img.Width, img.Height);
            for (int y = 0; y < img.Height; y++)
                for (int x = 0; x < img.Width; x++)
                {
                    int i = ((img.Height - 1 - y) * img.Width + x) * 4;
                    m_Pixels[y * img.Width + x] = new Color32(img.Data[i], img.Data[i + 1], img.Data[i + 2], img.Data[i + 3]);
                }
            return true;
        }

        private void Check(int x, int y, int w, int h)
        {
            if (x < 0 || y < 0 || w < 0 || h < 0 || x + w > width || y + h > height)
                throw new UnityException("Texture rectangle is out of bounds (" + x + " + " + w + " > " + width + " or " + y + " + " + h + " > " + height + ")");
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public float pixelsPerUnit { get; private set; }
        private Vector2 m_Pivot;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }

        /// <summary>pivot is a fraction of the rect, as the engine takes it.</summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { texture = texture, rect = rect, m_Pivot = pivot, pixelsPerUnit = pixelsPerUnit };
        }

        public Bounds bounds
        {
            get
            {
                Vector3 size = new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0);
                return new Bounds(new Vector3((0.5f - m_Pivot.x) * size.x, (0.5f - m_Pivot.y) * size.y, 0), size);
            }
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        /// <summary>Where the game's Resources folder lies: beside the build, unless the host says otherwise.</summary>
        public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path) { return Load<Object>(path); }

        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(Root, path);
            string name = Path.GetFileName(path);
            if (File.Exists(file + ".txt") && typeof(T).IsAssignableFrom(typeof(TextAsset)))
                return new TextAsset { name = name, text = File.ReadAllText(file + ".txt") } as T;
            // A prefab file gives an empty object named after the file, not the prefab's content
            // as Unity loads it.
            if (File.Exists(file + ".prefab") && typeof(T).IsAssignableFrom(typeof(GameObject)))
                return new GameObject(name, true) as T;
            if (File.Exists(file + ".png"))
            {
                Texture2D tex = new Texture2D(1, 1) { name = name };
                tex.LoadImage(File.ReadAllBytes(file + ".png"));
                if (typeof(T) != typeof(Sprite)) return tex as T;
                Sprite sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                sprite.name = name;
                return sprite as T;
            }
            return null;
        }
    }

    /// <summary>A real GET of an http(s) or file URL.</summary>
    public class WWW
    {
        private static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        private readonly Task<byte[]> m_Task;
        private string m_Error;

        public WWW(string url) { m_Task = Fetch(url); }

        public bool isDone { get { return m_Task.IsCompleted; } }
        public string error { get { Wait(); return m_Error; } }
        public byte[] bytes { get { Wait(); return m_Task.IsCompletedSuccessfully ? m_Task.Result : new byte[0]; } }
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }

        public void LoadImageIntoTexture(Texture2D texture) { texture.LoadImage(bytes); }

        internal void Wait()
        {
            try { m_Task.Wait(); }
            catch (AggregateException e) { m_Error = e.InnerException.Message; }
        }

        private static async Task<byte[]> Fetch(string url)
        {
            Uri uri = new Uri(url);
            if (uri.IsFile) return await File.ReadAllBytesAsync(uri.LocalPath);
            using (HttpResponseMessage response = await s_Client.GetAsync(uri))
            {
                if (!response.IsSuccessStatusCode) throw new HttpRequestException((int)response.StatusCode + " " + response.ReasonPhrase);
                return await response.Content.ReadAsByteArrayAsync();
            }
        }
    }

    /// <summary>Kept in a JSON file; its place is a setting (PlayerPrefs.FilePath, or the
    /// PLAYERPREFS_FILE environment variable).</summary>
    public static class PlayerPrefs
    {
        private static string s_Path;
        private static Dictionary<string, JsonElement> s_Values;
        private static bool s_Dirty;

        public static string FilePath
        {
            get { return s_Path ?? (s_Path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "learning-game", "playerprefs.json")); }
            set { s_Path = value; s_Values = null; }
        }

        private static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (s_Values == null)
                    s_Values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) : new Dictionary<string, JsonElement>();
                return s_Values;
            }
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue; }
        public static void SetInt(string key, int value) { Set(key, JsonSerializer.SerializeToElement(value)); }
        public static void SetString(string key, string value) { Set(key, JsonSerializer.SerializeToElement(value)); }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Values.Remove(key)) s_Dirty = true; }
        public static void DeleteAll() { Values.Clear(); s_Dirty = true; }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
            s_Dirty = false;
        }

        /// <summary>
        /// Each change marks the values dirty, and EngineHost writes them out at the end of that
        /// frame, whereas Unity writes PlayerPrefs on quit or on Save.
        /// </summary>
        private static void Set(string key, JsonElement value) { Values[key] = value; s_Dirty = true; }

        /// <summary>The engine writes changed values at the end of each frame.</summary>
        internal static void Flush() { if (s_Dirty) Save(); }
    }

    public static class Application
    {
        /// <summary>
        /// Setting this has no effect on timing here, since frames advance by EngineHost.FrameTime.
        /// </summary>
        public static int targetFrameRate = -1;

        /// <summary>The running app's package name: a setting.</summary>
        public static string identifier = Environment.GetEnvironmentVariable("APP_IDENTIFIER") ?? "";

        /// <summary>Quit cannot act here: it records that it was asked.</summary>
        public static bool QuitRequested { get; private set; }

        /// <summary>OpenURL cannot act here: the last URL asked for.</summary>
        public static string OpenedURL { get; private set; }

        /// <summary>
        /// Unlike Unity, the process keeps running after Quit; the PlayerPrefs are saved at once.
        /// </summary>
        public static void Quit() { QuitRequested = true; PlayerPrefs.Save(); }
        public static void OpenURL(string url) { OpenedURL = url; }

        public static int loadedLevel { get { return SceneManagement.SceneManager.GetActiveScene().buildIndex; } }
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
        public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }

        internal static void Reset() { QuitRequested = false; OpenedURL = null; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
    }

    public static class Gizmos
    {
        /// <summary>
        /// Draws nothing, unlike Unity, which draws the cube in the scene view.
        /// </summary>
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Always returns a new shader named as asked, never null, whereas Unity returns null for a
        /// shader it cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Shader shader;
        public Color color = Color.white;

        public Material(Shader shader) { this.shader = shader; }
    }
}
