/*
 * CreateInstance returns null for any parent, so no store object is created.
 */
using UnityEngine;

public static class StoreAmazon {
	public static AbstractStore CreateInstance(GameObject parent) {
		return null;
	}
}
