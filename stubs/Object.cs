// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour). Unity cannot run here; this holds only what the game's scripts, player/
// and tests call, written from those callers. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool mDestroyed;
		private string mName = string.Empty;

		public virtual string name
		{
			get { return mName; }
			set { mName = value; }
		}

		static bool isNull(Object o)
		{
			return ReferenceEquals(o, null) || o.mDestroyed;
		}

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			if (isNull(a) || isNull(b))
				return isNull(a) && isNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !isNull(o);
		}

		public override bool Equals(object other)
		{
			return other is Object ? this == (Object)other : other == null && isNull(this);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static Object Instantiate(Object original)
		{
			GameObject lSource = original as GameObject;
			if (isNull(lSource))
				throw new ArgumentException("The Object you want to instantiate is null.");
			Dictionary<Object, Object> lMap = new Dictionary<Object, Object>();
			GameObject lCopy = cloneTree(lSource, null, lMap);
			foreach (KeyValuePair<Object, Object> lPair in lMap)
			{
				if (lPair.Key is Component && !(lPair.Key is Transform))
					copyFields(lPair.Key, lPair.Value, lMap);
			}
			lCopy.awakeTree();
			return lCopy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject lCopy = (GameObject)Instantiate(original);
			lCopy.transform.position = position;
			lCopy.transform.rotation = rotation;
			return lCopy;
		}

		static GameObject cloneTree(GameObject pSource, Transform pParent, Dictionary<Object, Object> pMap)
		{
			GameObject lCopy = new GameObject(pSource.name);
			lCopy.mActiveSelf = pSource.mActiveSelf;
			Transform lFrom = pSource.transform, lTo = lCopy.transform;
			lTo.setParent(pParent);
			lTo.localPosition = lFrom.localPosition;
			lTo.rotation = lFrom.rotation;
			lTo.localScale = lFrom.localScale;
			pMap[pSource] = lCopy;
			pMap[lFrom] = lTo;
			foreach (Component lComponent in pSource.mComponents)
			{
				if (!(lComponent is Transform))
					pMap[lComponent] = lCopy.attach((Component)Activator.CreateInstance(lComponent.GetType(), true), false);
			}
			foreach (Transform lChild in lFrom.mChildren)
				cloneTree(lChild.gameObject, lTo, pMap);
			return lCopy;
		}

		// Copies the component's serialized fields; references into the copied tree point at their copies.
		static void copyFields(Object pFrom, Object pTo, Dictionary<Object, Object> pMap)
		{
			for (Type lType = pFrom.GetType(); lType != typeof(Component); lType = lType.BaseType)
			{
				foreach (FieldInfo lField in lType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Unity copies public fields; the stand-in's own components keep theirs in private ones.
					if ((lField.IsPublic || lType.Assembly == typeof(Object).Assembly) && !lField.IsDefined(typeof(NonSerializedAttribute)))
						lField.SetValue(pTo, remap(lField.GetValue(pFrom), pMap));
				}
			}
		}

		static object remap(object pValue, Dictionary<Object, Object> pMap)
		{
			Object lObject = pValue as Object;
			if (!ReferenceEquals(lObject, null) && pMap.ContainsKey(lObject))
				return pMap[lObject];
			Array lArray = pValue as Array;
			if (lArray == null)
				return pValue;
			Array lCopy = (Array)lArray.Clone();
			for (int i = 0; i < lCopy.Length; i++)
				lCopy.SetValue(remap(lCopy.GetValue(i), pMap), i);
			return lCopy;
		}

		// The live components of that type on active objects, in creation order.
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> lFound = new List<T>();
			foreach (GameObject lObject in EngineLoop.sObjects)
			{
				if (lObject.activeInHierarchy && !lObject.mDestroyed)
					lFound.AddRange(lObject.GetComponents<T>());
			}
			return lFound.ToArray();
		}

		// Both take effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			EngineLoop.destroyLater(obj);
		}

		public static void DestroyObject(Object obj)
		{
			EngineLoop.destroyLater(obj);
		}
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal List<Component> mComponents = new List<Component>();
		[NonSerialized] internal bool mActiveSelf = true;
		private Transform mTransform;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			mTransform = (Transform)attach(new Transform(), false);
			EngineLoop.sObjects.Add(this);
		}

		public Transform transform
		{
			get { return mTransform; }
		}

		public bool activeInHierarchy
		{
			get { return mActiveSelf && (mTransform.parent == null || mTransform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool lWasActive = activeInHierarchy;
			mActiveSelf = value;
			if (!lWasActive && activeInHierarchy)
				awakeTree();
		}

		internal Component attach(Component pComponent, bool pAwake)
		{
			pComponent.mGameObject = this;
			mComponents.Add(pComponent);
			MonoBehaviour lBehaviour = pComponent as MonoBehaviour;
			if (lBehaviour != null)
			{
				EngineLoop.sBehaviours.Add(lBehaviour);
				if (pAwake && activeInHierarchy)
					EngineLoop.awake(lBehaviour);
			}
			return pComponent;
		}

		internal void awakeTree()
		{
			if (!activeInHierarchy)
				return;
			foreach (Component lComponent in mComponents.ToArray())
			{
				if (lComponent is MonoBehaviour)
					EngineLoop.awake((MonoBehaviour)lComponent);
			}
			foreach (Transform lChild in mTransform.mChildren.ToArray())
				lChild.gameObject.awakeTree();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)attach((Component)Activator.CreateInstance(typeof(T), true), true);
		}

		public T GetComponent<T>()
		{
			foreach (Component lComponent in mComponents)
			{
				if (lComponent is T && !lComponent.mDestroyed)
					return (T)(object)lComponent;
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> lFound = new List<T>();
			foreach (Component lComponent in mComponents)
			{
				if (lComponent is T && !lComponent.mDestroyed)
					lFound.Add((T)(object)lComponent);
			}
			return lFound.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			T[] lFound = GetComponentsInChildren<T>();
			return lFound.Length > 0 ? lFound[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> lFound = new List<T>();
			collect(lFound, includeInactive);
			return lFound.ToArray();
		}

		void collect<T>(List<T> pFound, bool pIncludeInactive)
		{
			if (!pIncludeInactive && !activeInHierarchy)
				return;
			pFound.AddRange(GetComponents<T>());
			foreach (Transform lChild in mTransform.mChildren)
				lChild.gameObject.collect(pFound, pIncludeInactive);
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject lObject in EngineLoop.sObjects)
			{
				if (lObject.name == name && lObject.activeInHierarchy && !lObject.mDestroyed)
					return lObject;
			}
			return null;
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject mGameObject;

		public GameObject gameObject
		{
			get { return mGameObject; }
		}

		public Transform transform
		{
			get { return mGameObject.transform; }
		}

		public override string name
		{
			get { return mGameObject.name; }
			set { mGameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return mGameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return mGameObject.GetComponentsInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return mGameObject.GetComponentsInChildren<T>(includeInactive);
		}
	}

	// Positions add up the parent chain; rotation and scale are not inherited.
	public class Transform : Component
	{
		[NonSerialized] internal List<Transform> mChildren = new List<Transform>();
		private Transform mParent;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			get { return mParent == null ? localPosition : mParent.position + localPosition; }
			set { localPosition = mParent == null ? value : value - mParent.position; }
		}

		public Transform parent
		{
			get { return mParent; }
			set
			{
				Vector3 lPosition = position;
				setParent(value);
				position = lPosition;
			}
		}

		internal void setParent(Transform pParent)
		{
			if (mParent != null)
				mParent.mChildren.Remove(this);
			mParent = pParent;
			if (pParent != null)
				pParent.mChildren.Add(this);
		}

		public Transform root
		{
			get { return mParent == null ? this : mParent.root; }
		}

		public void Rotate(Vector3 eulers)
		{
			rotation = rotation * Quaternion.Euler(eulers);
		}
	}

	public class Behaviour : Component
	{
		private bool mEnabled = true;

		public bool enabled
		{
			get { return mEnabled; }
			set { mEnabled = value; }
		}
	}

	// Awake, Start, Update and OnApplicationPause are found by name, as Unity does (EngineLoop).
	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool mAwoken;
		[NonSerialized] internal bool mStarted;

		public void StartCoroutine(IEnumerator routine)
		{
			EngineLoop.startCoroutine(this, routine);
		}
	}
}
