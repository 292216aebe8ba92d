// Stand-in for the community ObjectPool script (ObjectPool, ObjectPoolExtensions): pools of inactive copies kept per prefab under a "~ObjectPool" object of the scene.
using System.Collections.Generic;
using UnityEngine;

public sealed class ObjectPool : MonoBehaviour
{
	static ObjectPool instance;

	Dictionary<GameObject, List<GameObject>> pooledObjects = new Dictionary<GameObject, List<GameObject>>();
	Dictionary<GameObject, GameObject> spawnedObjects = new Dictionary<GameObject, GameObject>();

	static ObjectPool Instance
	{
		get
		{
			if (instance == null)
				instance = new GameObject("~ObjectPool").AddComponent<ObjectPool>();
			return instance;
		}
	}

	public static void CreatePool<T>(T prefab, int initialPoolSize) where T : Component
	{
		if (prefab == null || Instance.pooledObjects.ContainsKey(prefab.gameObject))
			return;
		List<GameObject> list = new List<GameObject>();
		Instance.pooledObjects.Add(prefab.gameObject, list);
		while (list.Count < initialPoolSize)
		{
			GameObject obj = InactiveCopy(prefab.gameObject);
			obj.transform.parent = Instance.transform;
			list.Add(obj);
		}
	}

	// A copy that wakes only when it is activated (the prefab is switched off while it is copied).
	static GameObject InactiveCopy(GameObject prefab)
	{
		bool active = prefab.activeSelf;
		prefab.SetActive(false);
		GameObject obj = (GameObject)Object.Instantiate(prefab);
		prefab.SetActive(active);
		return obj;
	}

	public static T Spawn<T>(T prefab, Vector3 position, Quaternion rotation) where T : Component
	{
		return Spawn(prefab.gameObject, position, rotation).GetComponent<T>();
	}

	public static T Spawn<T>(T prefab, Vector3 position) where T : Component
	{
		return Spawn(prefab.gameObject, position, Quaternion.identity).GetComponent<T>();
	}

	// A pooled copy is re-activated (so OnEnable runs); an empty pool, or a prefab without a pool, makes a new copy.
	static GameObject Spawn(GameObject prefab, Vector3 position, Quaternion rotation)
	{
		List<GameObject> list;
		GameObject obj = null;
		bool pooled = Instance.pooledObjects.TryGetValue(prefab, out list);
		if (pooled)
		{
			while (obj == null && list.Count > 0)
			{
				obj = list[0];
				list.RemoveAt(0);
			}
		}
		if (obj == null)
			obj = InactiveCopy(prefab);
		Transform t = obj.transform;
		t.parent = null;
		t.position = position;
		t.rotation = rotation;
		obj.SetActive(true);
		if (pooled)
			Instance.spawnedObjects[obj] = prefab;
		return obj;
	}

	// Back into its prefab's pool, inactive; an object that did not come from a pool is destroyed.
	public static void Recycle<T>(T obj) where T : Component
	{
		GameObject go = obj.gameObject;
		GameObject prefab;
		if (Instance.spawnedObjects.TryGetValue(go, out prefab))
		{
			Instance.spawnedObjects.Remove(go);
			Instance.pooledObjects[prefab].Add(go);
			go.transform.parent = Instance.transform;
			go.SetActive(false);
		}
		else
		{
			Destroy(go);
		}
	}
}

public static class ObjectPoolExtensions
{
	public static void CreatePool<T>(this T prefab) where T : Component
	{
		ObjectPool.CreatePool(prefab, 0);
	}

	public static T Spawn<T>(this T prefab, Vector3 position, Quaternion rotation) where T : Component
	{
		return ObjectPool.Spawn(prefab, position, rotation);
	}

	public static T Spawn<T>(this T prefab, Vector3 position) where T : Component
	{
		return ObjectPool.Spawn(prefab, position);
	}

	public static void Recycle<T>(this T obj) where T : Component
	{
		ObjectPool.Recycle(obj);
	}
}
