/*
 * Instantiates a prefab, given directly or through a Resources path, under a parent at a local
 * position and returns its component of type T.
 */
using UnityEngine;

public class CreationHelper {
	public static T SpawnLocal<T>(string path, Transform parent, Vector3 localPosition) where T : Component {
		return SpawnLocal<T>(Resources.Load(path), parent, localPosition);
	}
	public static T SpawnLocal<T>(Object prefab, Transform parent, Vector3 localPosition) where T : Component {
		GameObject instance = Object.Instantiate(prefab) as GameObject;
		// The parent is set first because Unity keeps the world position when reparenting, so a
		// localPosition set earlier would not stay.
		instance.transform.parent = parent;
		instance.transform.localPosition = localPosition;
		return instance.GetComponent<T>();
	}
}
