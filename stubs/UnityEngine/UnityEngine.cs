// Stand-in for the Unity engine (UnityEngine.dll), which cannot be had here: only the members that
// the game's scripts call, doing plainly what the engine does with them. Nothing is drawn: on a
// Repaint event each GUI control prints one line with its rect and its text (the stand-in's screen).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name = string.Empty;

		// Copies a GameObject with a copy of each of its components.
		public static Object Instantiate (Object original)
		{
			// Only a GameObject can be copied in this stub, and each component is a shallow member
			// copy, unlike Unity, which also instantiates components and clones their serialized
			// fields.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject ();
			copy.transform = (Transform)source.transform.MemberwiseClone ();
			foreach (Component c in source.components)
				copy.Add ((Component)c.MemberwiseClone ());
			return copy;
		}

		// Takes a component off its GameObject.
		public static void Destroy (Object obj)
		{
			Component c = (Component)obj;
			// Removal is immediate and accepts only components, unlike Unity, which defers
			// destruction to the end of the frame and also destroys whole GameObjects.
			c.gameObject.components.Remove (c);
		}
	}

	public class GameObject : Object
	{
		public Transform transform = new Transform ();
		internal List<Component> components = new List<Component> ();

		public T AddComponent<T> () where T : Component, new ()
		{
			return (T)Add (new T ());
		}

		// Adds a UnityEngine type by its name.
		public Component AddComponent (string className)
		{
			return Add ((Component)Activator.CreateInstance (typeof (GameObject).Assembly.GetType ("UnityEngine." + className)));
		}

		internal Component Add (Component c)
		{
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		// Calls the method, public or not, on each component, as the engine calls Awake, Start and OnGUI.
		public void SendMessage (string methodName)
		{
			foreach (Component c in components.ToArray ()) {
				MethodInfo m = c.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				// A missing method is skipped silently, whereas Unity logs an error when a
				// SendMessage finds no receiver.
				if (m != null)
					m.Invoke (c, null);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Object
	{
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale;
	}

	public class MonoBehaviour : Component
	{
		// Runs the coroutine to its end at once; a yielded IEnumerator runs inside it, anything else goes straight on.
		public void StartCoroutine (IEnumerator routine)
		{
			while (routine.MoveNext ()) {
				if (routine.Current is IEnumerator inner)
					StartCoroutine (inner);
			}
		}
	}

	public class WaitForSeconds
	{
		/// <summary>
		/// The wait length is ignored, since coroutines here run without frames.
		/// </summary>
		public WaitForSeconds (float seconds)
		{
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public override string ToString ()
		{
			return "(" + x + ", " + y + ")";
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString ()
		{
			return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
		}
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32 (byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color (Color32 c)
		{
			return new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString ()
		{
			return "(" + x + ", " + y + ", " + width + ", " + height + ")";
		}
	}

	public class Texture2D : Object
	{
		public int width, height;
		public Color[] pixels;

		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public void SetPixels (Color[] colors)
		{
			pixels = colors;
		}

		// The engine uploads the pixels to the graphics card here; there is none.
		public void Apply ()
		{
		}
	}

	public enum TextAnchor { MiddleLeft, MiddleCenter, MiddleRight }

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
		public bool wordWrap;
		public Vector2 contentOffset;
		public GUIStyleState normal = new GUIStyleState (), hover = new GUIStyleState (), active = new GUIStyleState ();
	}

	public class GUISkin
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
		public GUIStyle textField = new GUIStyle (), button = new GUIStyle ();
	}

	public enum EventType { MouseDown, KeyDown, Repaint }

	public enum KeyCode { None, Backspace, F10 }

	public class Event
	{
		public static Event current;
		public EventType type;
		public KeyCode keyCode;
		public char character;
		public Vector2 mousePosition;
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin ();

		public static bool Button (Rect position, string text)
		{
			Show ("Button", position, text);
			// The style argument is dropped and a click counts on MouseDown alone.
			return Event.current.type == EventType.MouseDown && position.Contains (Event.current.mousePosition);
		}

		public static bool Button (Rect position, string text, GUIStyle style)
		{
			return Button (position, text);
		}

		public static void Label (Rect position, string text, GUIStyle style)
		{
			Show ("Label", position, text);
		}

		public static string TextField (Rect position, string text, GUIStyle style)
		{
			text = Edit (position, text, int.MaxValue);
			Show ("TextField", position, text);
			return text;
		}

		public static string PasswordField (Rect position, string password, char maskChar, int maxLength, GUIStyle style)
		{
			password = Edit (position, password, maxLength);
			Show ("PasswordField", position, new string (maskChar, password.Length));
			return password;
		}

		public static void DrawTexture (Rect position, Texture2D image)
		{
			Show ("DrawTexture", position, image.name);
		}

		// A KeyDown with the pointer inside the field adds its character; Backspace takes one off.
		static string Edit (Rect position, string text, int maxLength)
		{
			Event e = Event.current;
			// Unity edits the field that holds keyboard focus, while this stub checks only whether
			// the pointer lies inside the field.
			if (e.type != EventType.KeyDown || !position.Contains (e.mousePosition))
				return text;
			if (e.keyCode == KeyCode.Backspace)
				return text.Substring (0, Math.Max (text.Length - 1, 0));
			return (e.character != '\0' && text.Length < maxLength) ? text + e.character : text;
		}

		static void Show (string control, Rect position, string text)
		{
			if (Event.current.type == EventType.Repaint)
				Console.WriteLine (control + " " + position + " " + text.Replace ("\n", "\\n"));
		}
	}

	public static class GUIUtility
	{
		// The stand-in's screen stays in the scripts' own coordinates.
		public static void ScaleAroundPivot (Vector2 scale, Vector2 pivotPoint)
		{
		}
	}

	public enum IMECompositionMode { Off }

	public static class Input
	{
		public static IMECompositionMode imeCompositionMode;
	}

	public static class Screen
	{
		/// <summary>
		/// These are writable fields, unlike Unity, where Screen.width and Screen.height are
		/// read-only.
		/// </summary>
		public static int width = 1024, height = 768;
	}

	public enum RuntimePlatform { WindowsPlayer, WindowsEditor, WindowsWebPlayer, Android, OSXPlayer, OSXEditor, OSXDashboardPlayer, IPhonePlayer }

	public static class Application
	{
		public static bool runInBackground, quitCancelled;
		public static RuntimePlatform platform;
		public static string loadedLevelName = string.Empty;

		public static void LoadLevel (string name)
		{
			// Nothing is loaded: the name is recorded and printed, whereas Unity replaces the
			// scene.
			loadedLevelName = name;
			Console.WriteLine ("LoadLevel " + name);
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("OpenURL " + url);
		}

		public static void CancelQuit ()
		{
			quitCancelled = true;
		}
	}

	// Kept in memory and in a plain file in the working folder, so that a next start reads what was saved.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> keys = File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('\t')).ToDictionary (p => p [0], p => p [1]) : new Dictionary<string, string> ();

		public static string GetString (string key)
		{
			return keys.TryGetValue (key, out string value) ? value : string.Empty;
		}

		public static void SetString (string key, string value)
		{
			keys [key] = value;
			Save ();
		}

		public static void SetInt (string key, int value)
		{
			SetString (key, value.ToString ());
		}

		public static void DeleteKey (string key)
		{
			keys.Remove (key);
			Save ();
		}

		static void Save ()
		{
			File.WriteAllLines (file, keys.Select (k => k.Key + "\t" + k.Value));
		}
	}

	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>> ();

		public void AddField (string fieldName, string value)
		{
			fields.Add (new KeyValuePair<string, string> (fieldName, value));
		}
	}

	// Posts the form at once; error is null, or says why the server could not answer.
	public class WWW
	{
		static HttpClient client = new HttpClient ();
		public string text = string.Empty;
		public string error;

		public WWW (string url, WWWForm form)
		{
			try {
				// The post blocks inside the constructor, unlike Unity's WWW, which completes
				// asynchronously.
				HttpResponseMessage response = client.PostAsync (url, new FormUrlEncodedContent (form.fields)).Result;
				text = response.Content.ReadAsStringAsync ().Result;
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			} catch (AggregateException e) {
				error = e.InnerException.Message;
			}
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;

		public void Play ()
		{
			Console.WriteLine ("Play " + clip.name);
		}
	}

	public static class Resources
	{
		// Finds Resources/<path>.wav beside the program; the clip's length comes from its WAV header.
		public static Object Load (string path)
		{
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".wav");
			if (!File.Exists (file))
				return null;
			byte[] wav = File.ReadAllBytes (file);
			AudioClip clip = new AudioClip ();
			clip.name = Path.GetFileName (path);
			clip.length = BitConverter.ToInt32 (wav, 40) / (float)BitConverter.ToInt32 (wav, 28);
			return clip;
		}
	}
}

namespace UnityEngine.UI
{
	public class CanvasScaler : Component
	{
		public Vector2 referenceResolution;
		public float matchWidthOrHeight;
	}
}
