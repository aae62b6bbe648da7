// Stand-in for the Unity engine: objects, components and behaviours, no rendering.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object
{
	public string name;

	public static implicit operator bool(Object o)
	{
		return !ReferenceEquals(o, null);
	}

	public static void Destroy(Object o)
	{
		GameObject go = (GameObject)o;
		go.destroyed = true;
		foreach (Transform child in go.transform.children)
		{
			Destroy(child.gameObject);
		}
	}

	public static Object Instantiate(Object original)
	{
		GameObject copy = ((GameObject)original).Copy(null);
		copy.name = original.name + "(Clone)";
		return copy;
	}

	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
	{
		GameObject copy = (GameObject)Instantiate(original);
		copy.transform.position = position;
		return copy;
	}
}

public class GameObject : Object
{
	public string tag = "Untagged";
	public int layer;
	public Transform transform;
	public List<Component> components = new List<Component>();
	internal bool destroyed;

	public GameObject(string name)
	{
		this.name = name;
		transform = AddComponent<Transform>();
		Engine.objects.Add(this);
	}

	public T AddComponent<T>() where T : Component, new()
	{
		T component = new T();
		component.gameObject = this;
		components.Add(component);
		return component;
	}

	public T GetComponent<T>() where T : Component
	{
		return components.OfType<T>().FirstOrDefault();
	}

	public void SendMessage(string methodName)
	{
		Engine.Message(this, methodName, null);
	}

	public static GameObject FindGameObjectWithTag(string tag)
	{
		return Engine.objects.Find(o => o.tag == tag);
	}

	// a copy with its children, its behaviours not yet started
	internal GameObject Copy(Transform parent)
	{
		GameObject copy = new GameObject(name) { tag = tag, layer = layer };
		copy.transform.parent = parent;
		copy.transform.localPosition = transform.localPosition;
		copy.transform.localScale = transform.localScale;
		foreach (Component component in components.Skip(1))
		{
			Component c = component.Clone();
			c.gameObject = copy;
			copy.components.Add(c);
		}
		foreach (Transform child in transform.children)
		{
			child.gameObject.Copy(copy.transform);
		}
		return copy;
	}
}

public class Component : Object
{
	public GameObject gameObject;

	public Transform transform
	{
		get { return gameObject.transform; }
	}

	public string tag
	{
		get { return gameObject.tag; }
	}

	public Rigidbody2D rigidbody2D
	{
		get { return GetComponent<Rigidbody2D>(); }
	}

	public T GetComponent<T>() where T : Component
	{
		return gameObject.GetComponent<T>();
	}

	internal Component Clone()
	{
		return (Component)MemberwiseClone();
	}
}

public class Transform : Component
{
	public Vector3 localPosition;
	public Vector3 localScale = new Vector3(1, 1, 1);
	public Vector3 eulerAngles;
	internal List<Transform> children = new List<Transform>();
	private Transform parentTransform;

	public Transform parent
	{
		get { return parentTransform; }
		set
		{
			parentTransform?.children.Remove(this);
			parentTransform = value;
			value?.children.Add(this);
		}
	}

	// a child follows its parent's position and scale
	public Vector3 position
	{
		get
		{
			if (parent == null)
			{
				return localPosition;
			}
			return parent.position + Scale(localPosition, parent.lossyScale);
		}
		set
		{
			if (parent == null)
			{
				localPosition = value;
				return;
			}
			Vector3 scale = parent.lossyScale;
			Vector3 offset = value - parent.position;
			localPosition = new Vector3(offset.x / scale.x, offset.y / scale.y, offset.z / scale.z);
		}
	}

	public Vector3 lossyScale
	{
		get
		{
			if (parent == null)
			{
				return localScale;
			}
			return Scale(localScale, parent.lossyScale);
		}
	}

	private static Vector3 Scale(Vector3 a, Vector3 b)
	{
		return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
	}

	public void Rotate(Vector3 eulers)
	{
		eulerAngles += eulers;
	}
}

public class MonoBehaviour : Component
{
	public void Invoke(string methodName, float time)
	{
		InvokeRepeating(methodName, time, 0);
	}

	public void InvokeRepeating(string methodName, float time, float repeatRate)
	{
		Engine.invokes.Add((this, methodName, Engine.time + time, repeatRate));
	}
}

public class Sprite : Object
{
}

public class SpriteRenderer : Component
{
	public Sprite sprite;
	public Color color = new Color(1, 1, 1, 1);
	public int sortingOrder;
}

public class GUIText : Component
{
	public string text = "";
}

// keeps the animation bools; plays nothing
public class Animator : Component
{
	public Dictionary<string, bool> bools = new Dictionary<string, bool>();

	public void SetBool(string name, bool value)
	{
		bools[name] = value;
	}
}
