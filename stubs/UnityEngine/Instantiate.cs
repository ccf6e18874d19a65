// Stand-in for the Unity engine (not the engine): Object.Instantiate, copying objects field by field.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Cloner
	{
		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (ReferenceEquals(original, null))
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject;
			if (src == null && original is Component)
				src = ((Component)original).gameObject;
			if (src == null)
				return CopyAsset(original);

			Engine.BeginDefer();
			try
			{
				GameObject copy = CloneTree(src, position, rotation);
				if (original is GameObject)
					return copy;
				int index = src.components.IndexOf((Component)original);
				return index >= 0 && index < copy.components.Count ? copy.components[index] : null;
			}
			finally
			{
				Engine.EndDefer();
			}
		}

		// Copies src with its children; the copy is a root at position/rotation, named src.name + "(Clone)".
		internal static GameObject CloneTree(GameObject src, Vector3 position, Quaternion rotation)
		{
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject copy = CopyObject(src, null, map, pairs);
			copy.name = src.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (KeyValuePair<Component, Component> p in pairs)
			{
				CopyFields(p.Key, p.Value, map);
				p.Value.AfterClone();
			}
			// Attached once their fields are set; in the scene they wake up when the Instantiate ends.
			foreach (KeyValuePair<Component, Component> p in pairs)
			{
				GameObject owner = (GameObject)map[p.Key.gameObject];
				p.Value.gameObject = owner;
				owner.components.Add(p.Value);
				Engine.ComponentAdded(p.Value);
			}
			return copy;
		}

		// Makes the objects and their components (fields are copied later, once every copy exists).
		static GameObject CopyObject(GameObject src, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject g = new GameObject(src.name);
			map[src] = g;
			map[src.transform] = g.transform;
			g.tag = src.tag;
			g.layer = src.layer;
			g.SetActiveRaw(src.activeSelf);
			Transform t = g.transform;
			if (parent != null)
			{
				t.parentRaw = parent;
				parent.children.Add(t);
			}
			t.localPosition = src.transform.localPosition;
			t.rotation = src.transform.rotation;
			t.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed)
					continue;
				Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
				map[c] = nc;
				pairs.Add(new KeyValuePair<Component, Component>(c, nc));
			}
			foreach (Transform child in src.transform.children)
				if (!child.destroyed)
					CopyObject(child.gameObject, t, map, pairs);
			return g;
		}

		static Object CopyAsset(Object original)
		{
			Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
			CopyFields(original, copy, new Dictionary<object, object>(ReferenceEqualityComparer.Instance));
			copy.name = original.name + "(Clone)";
			return copy;
		}

		// Every instance field of the class and its bases, except the engine's bookkeeping in Object and Component.
		internal static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					f.SetValue(to, Remap(f.GetValue(from), map));
		}

		// References into the original hierarchy point to the copies; arrays and lists are new containers.
		static object Remap(object value, Dictionary<object, object> map)
		{
			if (value == null)
				return null;
			object mapped;
			if (map.TryGetValue(value, out mapped))
				return mapped;
			Array arr = value as Array;
			if (arr != null && arr.Rank == 1)
			{
				Array na = Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
				for (int i = 0; i < arr.Length; i++)
					na.SetValue(Remap(arr.GetValue(i), map), i);
				return na;
			}
			Type type = value.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList nl = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
					nl.Add(Remap(item, map));
				return nl;
			}
			return value;
		}
	}
}
