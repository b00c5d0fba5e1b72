// Stand-in of the Unity engine: only the members that this project's code calls, enough for the
// scripts to run outside the engine. Nothing is drawn; Debug.Log writes to standard output.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		bool destroyed;

		public static void Destroy(Object obj)
		{
			if (!ReferenceEquals(obj, null))
			{
				obj.destroyed = true;
			}
		}

		static bool IsDead(Object obj)
		{
			return ReferenceEquals(obj, null) || obj.destroyed;
		}

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
			{
				return IsDead(a) && IsDead(b);
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}
	}

	public class Component : Object
	{
		public Transform transform;
		public GameObject gameObject;
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform : Component
	{
		Transform _parent;
		readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (_parent != null)
				{
					_parent.children.Remove(this);
				}
				_parent = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}

		// Looks among the direct children only; null when none has that name.
		public Transform Find(string n)
		{
			return children.Find(child => child.name == n);
		}
	}

	public class GameObject : Object
	{
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.name = name;
			component.gameObject = this;
			component.transform = transform ?? component as Transform;
			return component;
		}
	}

	public struct Vector4
	{
		public float x, y, z, w;

		public Vector4(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
	}

	public enum AnimationBlendMode
	{
		Blend = 0,
		Additive = 1,
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}
