// Stand-in for Unity's built-in components and physics (Camera, GUIText, GUITexture, Animation,
// SkinnedMeshRenderer, AudioClip, AudioSource, yield instructions, Physics, Collider, SphereCollider,
// Ray, RaycastHit). Nothing is drawn and no sound is played: each keeps the state its callers read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// An orthographic view centred on the camera.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 lOffset = position - transform.position;
			float lHeight = orthographicSize * 2;
			float lWidth = lHeight * Screen.width / Screen.height;
			return new Vector3(lOffset.x / lWidth + 0.5f, lOffset.y / lHeight + 0.5f, lOffset.z);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = string.Empty;
	}

	// The x and y of the object's position are fractions of the screen; pixelInset is the rectangle
	// in pixels around that point.
	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition)
		{
			if (!enabled || !gameObject.activeInHierarchy)
				return false;
			float x = transform.position.x * Screen.width + pixelInset.x;
			float y = transform.position.y * Screen.height + pixelInset.y;
			return screenPosition.x >= x && screenPosition.x <= x + pixelInset.width
				&& screenPosition.y >= y && screenPosition.y <= y + pixelInset.height;
		}
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		[NonSerialized] Dictionary<string, AnimationState> mStates = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				if (!mStates.ContainsKey(name))
					mStates[name] = new AnimationState();
				return mStates[name];
			}
		}

		public bool Play(string animation)
		{
			return this[animation] != null;
		}
	}

	public class SkinnedMeshRenderer : Component
	{
	}

	public class AudioClip : Object
	{
		// A blank placeholder clip under a name.
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		[NonSerialized] bool mPlaying;

		public bool isPlaying
		{
			get { return mPlaying; }
		}

		public void Play()
		{
			mPlaying = clip != null;
		}

		public void Stop()
		{
			mPlaying = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
		}
	}

	public class WaitForSeconds
	{
		internal float mSeconds;

		public WaitForSeconds(float seconds)
		{
			mSeconds = seconds;
		}
	}

	public class WaitForEndOfFrame
	{
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction * (1f / (float)Math.Sqrt(Vector3.Dot(direction, direction)));
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public class Collider : Component
	{
		private bool mEnabled = true;

		public bool enabled
		{
			get { return mEnabled; }
			set { mEnabled = value; }
		}

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float lDistance = intersect(ray);
			if (lDistance < 0 || lDistance > maxDistance)
				return false;
			hitInfo.collider = this;
			hitInfo.distance = lDistance;
			return true;
		}

		// The distance along the ray to the surface, or -1 when it misses.
		internal virtual float intersect(Ray pRay)
		{
			return -1;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		internal override float intersect(Ray pRay)
		{
			Vector3 lOffset = pRay.origin - (transform.position + center);
			float b = Vector3.Dot(lOffset, pRay.direction);
			float c = Vector3.Dot(lOffset, lOffset) - radius * radius;
			float lDisc = b * b - c;
			if (lDisc < 0)
				return -1;
			float lRoot = (float)Math.Sqrt(lDisc);
			return -b - lRoot >= 0 ? -b - lRoot : -b + lRoot;
		}
	}

	public static class Physics
	{
		// The nearest hit among the enabled colliders of active objects.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			bool lFound = false;
			foreach (GameObject lObject in EngineLoop.sObjects.ToArray())
			{
				if (!lObject.activeInHierarchy)
					continue;
				foreach (Collider lCollider in lObject.GetComponents<Collider>())
				{
					RaycastHit lHit;
					if (lCollider.enabled && lCollider.Raycast(ray, out lHit, maxDistance) && (!lFound || lHit.distance < hitInfo.distance))
					{
						hitInfo = lHit;
						lFound = true;
					}
				}
			}
			return lFound;
		}
	}
}
