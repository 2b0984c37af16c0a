// Stand-in for Unity's engine (UnityEngine), not Unity's code: what is shown and heard, the
// orthographic camera and the hit test. Nothing is drawn: what a player would see or hear is
// reported as a line, or kept for the host to read.
using System;
using System.IO;
using BigGustave;
using static System.FormattableString;

namespace UnityEngine
{
	/// <summary>A blank placeholder of the art it is named for, with its size in world units.</summary>
	public class Sprite : Object
	{
		public readonly Vector2 size;

		public Sprite(string name, float width = 1, float height = 1)
		{
			this.name = name;
			size = new Vector2(width, height);
		}
	}

	public class Renderer : Component
	{
		public int sortingLayerID, sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
			Host.Report(name + " plays");
		}

		public void Stop() => isPlaying = false;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) => this.name = name;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
			PlayOneShot(clip);
		}

		public void Stop() => isPlaying = false;

		public void PlayOneShot(AudioClip clip) => Host.Report(Invariant($"{name} plays {clip.name} at volume {volume}"));
	}

	/// <summary>Orthographic: the screen's pixels map linearly onto the view around the camera.</summary>
	public class Camera : Component
	{
		public float orthographicSize = 5;
		public int cullingMask = -1;

		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

		float halfWidth => orthographicSize * Screen.width / Screen.height;

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 centre = transform.position;
			return new Vector3(centre.x + (position.x / Screen.width * 2 - 1) * halfWidth,
				centre.y + (position.y / Screen.height * 2 - 1) * orthographicSize, centre.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 centre = transform.position;
			return new Vector3(((position.x - centre.x) / halfWidth + 1) * Screen.width / 2,
				((position.y - centre.y) / orthographicSize + 1) * Screen.height / 2, position.z - centre.z);
		}

		public Ray ScreenPointToRay(Vector3 position) => new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), Vector3.forward);
	}

	public class Collider : Component
	{
	}

	/// <summary>Sized to its object's sprite when added (1 by 1 without one), then scaled with it.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal override void OnAdded()
		{
			Sprite sprite = GetComponent<SpriteRenderer>()?.sprite;
			if (sprite != null)
				size = new Vector3(sprite.size.x, sprite.size.y, 1);
		}
	}

	public static class Physics
	{
		/// <summary>The nearest active box that holds the ray's point, within the distance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (GameObject obj in Host.objects)
			{
				BoxCollider box = obj.GetComponent<BoxCollider>();
				if (box == null || !obj.activeInHierarchy)
					continue;
				Vector3 centre = obj.transform.position, scale = obj.transform.localScale;
				float away = centre.z - ray.origin.z;
				if (away < 0 || away > distance || away >= nearest
					|| Math.Abs(ray.origin.x - centre.x) > box.size.x * Math.Abs(scale.x) / 2
					|| Math.Abs(ray.origin.y - centre.y) > box.size.y * Math.Abs(scale.y) / 2)
					continue;
				nearest = away;
				hitInfo.collider = box;
			}
			return hitInfo.collider != null;
		}
	}

	public enum TextureFormat { RGB24 }

	public class Texture2D : Object
	{
		readonly int m_width, m_height;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			m_width = width;
			m_height = height;
		}

		/// <summary>There is no renderer: the pixels stay blank.</summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
		}

		public void Apply()
		{
		}

		public byte[] EncodeToPNG()
		{
			using var stream = new MemoryStream();
			PngBuilder.Create(m_width, m_height, false).Save(stream);
			return stream.ToArray();
		}
	}
}
