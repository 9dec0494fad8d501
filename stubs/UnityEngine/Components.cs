// Stand-in for the Unity engine's components (Unity is not available here): Animation, Animator,
// audio, sprites, Camera and 2D physics. The animation clips are art that is missing: each is a
// blank placeholder of one fixed length. Audio is a device: what would be heard is reported.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class Animation : Behaviour
	{
		internal const float placeholderClipLength = 1f;
		string clip;
		double startTime;

		public bool Play(string animation)
		{
			clip = animation;
			startTime = EngineHost.time;
			return true;
		}

		public bool IsPlaying(string name)
		{
			return clip == name && EngineHost.time < startTime + placeholderClipLength - 1e-6;
		}

		public void Stop()
		{
			clip = null;
		}
	}

	public sealed class Animator : Behaviour
	{
		readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			parameters[name] = value;
		}

		public bool GetBool(string name)
		{
			bool value;
			return parameters.TryGetValue(name, out value) && value;
		}

		public void SetTrigger(string name)
		{
			parameters[name] = true;
		}
	}

	public sealed class AudioClip : Object
	{
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Hear("sound: ", clip);
		}

		public void Play()
		{
			Hear("sound: ", clip);
		}

		public void Stop()
		{
			Hear("sound stopped: ", clip);
		}

		// Nothing is heard without a clip or while the listener's volume is 0.
		static void Hear(string what, AudioClip clip)
		{
			if (clip != null && AudioListener.volume > 0)
				EngineHost.Report(what + clip.name);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public sealed class Sprite : Object
	{
	}

	public sealed class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	// An orthographic camera looking along +z.
	public sealed class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public Rect rect = new Rect(0, 0, 1, 1);

		public static Camera main
		{
			get { return EngineHost.Live<Camera>().FirstOrDefault(c => c.tag == "MainCamera" && c.gameObject.activeInHierarchy); }
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float width = rect.width * Screen.width, height = rect.height * Screen.height;
			float halfHeight = orthographicSize, halfWidth = orthographicSize * width / height;
			Vector3 eye = transform.position;
			return new Vector3(eye.x + ((p.x - rect.x * Screen.width) / width * 2 - 1) * halfWidth,
				eye.y + ((p.y - rect.y * Screen.height) / height * 2 - 1) * halfHeight, eye.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			float width = rect.width * Screen.width, height = rect.height * Screen.height;
			float halfHeight = orthographicSize, halfWidth = orthographicSize * width / height;
			Vector3 eye = transform.position;
			return new Vector3(rect.x * Screen.width + ((p.x - eye.x) / halfWidth + 1) / 2 * width,
				rect.y * Screen.height + ((p.y - eye.y) / halfHeight + 1) / 2 * height, p.z - eye.z);
		}
	}

	public class Collider2D : Behaviour
	{
	}

	// A box of the given size around the object's position, scaled with it.
	public sealed class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal float Left { get { return transform.position.x - size.x * transform.localScale.x / 2; } }
		internal float Right { get { return transform.position.x + size.x * transform.localScale.x / 2; } }
		internal float Bottom { get { return transform.position.y - size.y * transform.localScale.y / 2; } }
		internal float Top { get { return transform.position.y + size.y * transform.localScale.y / 2; } }

		internal bool Overlaps(BoxCollider2D o)
		{
			return Left < o.Right && o.Left < Right && Bottom < o.Top && o.Bottom < Top;
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;

		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics2D
	{
		internal static readonly HashSet<Tuple<BoxCollider2D, BoxCollider2D>> touching = new HashSet<Tuple<BoxCollider2D, BoxCollider2D>>();

		static List<BoxCollider2D> Active()
		{
			return EngineHost.Live<BoxCollider2D>().Where(c => c.gameObject.activeInHierarchy).ToList();
		}

		// With a zero direction: the collider under the point, the top one (nearest the camera)
		// where several are, or a hit whose collider is null.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			return new RaycastHit2D
			{
				collider = Active().Where(c => c.Left <= origin.x && origin.x <= c.Right && c.Bottom <= origin.y && origin.y <= c.Top)
					.OrderBy(c => c.transform.position.z).FirstOrDefault()
			};
		}

		// Two colliders that begin to overlap each get OnTriggerEnter2D with the other.
		internal static void SendTriggers()
		{
			List<BoxCollider2D> active = Active();
			var now = new HashSet<Tuple<BoxCollider2D, BoxCollider2D>>(
				from a in active from b in active where a != b && a.Overlaps(b) select Tuple.Create(a, b));
			foreach (var pair in now.Where(p => !touching.Contains(p)))
				if (!pair.Item1.destroyed)
					pair.Item1.gameObject.SendMessage("OnTriggerEnter2D", pair.Item2);
			touching.Clear();
			touching.UnionWith(now);
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent)
		{
		}
	}
}
