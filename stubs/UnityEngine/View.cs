// Stand-in for the Unity engine (UnityEngine): camera, screen, renderers and their visibility
// messages, text, input. Nothing is drawn: a renderer is "visible" while it is within the view.
using System.Linq;

namespace UnityEngine
{
	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 480 by 800 in this stub; Unity reports the real window size.
		/// </summary>
		public static int width => 480;
		public static int height => 800;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main => Engine.FindAll<Camera>().FirstOrDefault(c => c.tag == "MainCamera");

		private float viewHeight => orthographicSize * 2;
		private float viewWidth => viewHeight * Screen.width / Screen.height;

		/// <summary>
		/// Treats the camera as orthographic and unrotated; Unity's version also applies the
		/// camera's rotation and perspective projection.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 v)
		{
			Vector3 p = transform.position;
			return new Vector3(p.x + (v.x / Screen.width - 0.5f) * viewWidth, p.y + (v.y / Screen.height - 0.5f) * viewHeight, p.z + v.z);
		}

		public Ray ScreenPointToRay(Vector3 v) => new Ray(ScreenToWorldPoint(new Vector3(v.x, v.y, 0)), Vector3.forward);

		/// <summary>Host side: the inverse of ScreenToWorldPoint.</summary>
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 p = transform.position;
			return new Vector3(((w.x - p.x) / viewWidth + 0.5f) * Screen.width, ((w.y - p.y) / viewHeight + 0.5f) * Screen.height, w.z - p.z);
		}
	}

	public class Renderer : Component
	{
		public string sortingLayerName = "Default";
		public int sortingOrder;
		public bool isVisible { get; private set; }

		/// <summary>After the coroutines: a change of visibility sends OnBecameVisible or
		/// OnBecameInvisible to the renderer's object; a deactivated one turns unseen silently.</summary>
		internal static void UpdateVisibility()
		{
			Camera cam = Camera.main;
			foreach (Renderer r in Engine.Objects.SelectMany(o => o.components.OfType<Renderer>()).ToList())
			{
				if (!r.gameObject.activeInHierarchy || cam == null)
				{
					r.isVisible = false;
					continue;
				}
				Vector3 p = r.transform.position, c = cam.transform.position;
				// Visibility here is a fixed 3.5 by 5.5 box around the main camera, ignoring
				// orthographicSize and the renderer's bounds; Unity asks whether any camera
				// renders those bounds.
				bool seen = Mathf.Abs(p.x - c.x) <= 3.5f && Mathf.Abs(p.y - c.y) <= 5.5f;
				if (seen == r.isVisible) continue;
				r.isVisible = seen;
				foreach (MonoBehaviour b in r.gameObject.components.OfType<MonoBehaviour>().ToList())
					Engine.Guard(() => Engine.Call(b, seen ? "OnBecameVisible" : "OnBecameInvisible", null, false));
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class MeshRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text = "";
	}

	public enum KeyCode { None, Escape, S }

	public static class Input
	{
		private static bool down, up, held;
		private static KeyCode keyUp;
		public static Vector3 mousePosition { get; private set; }
		public static Vector3 acceleration { get; private set; }

		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetKeyUp(KeyCode key) => key == keyUp;

		// Host side: each takes effect in the next frame.
		public static void Press(Vector3 screenPoint) { mousePosition = screenPoint; down = held = true; }
		public static void Move(Vector3 screenPoint) => mousePosition = screenPoint;
		public static void Release(Vector3 screenPoint) { mousePosition = screenPoint; up = true; held = false; }
		public static void ReleaseKey(KeyCode key) => keyUp = key;
		public static void Tilt(float x) => acceleration = new Vector3(x, 0, 0);

		internal static void EndFrame()
		{
			down = up = false;
			keyUp = KeyCode.None;
		}

		internal static void Clear()
		{
			EndFrame();
			held = false;
			mousePosition = acceleration = Vector3.zero;
		}
	}
}
