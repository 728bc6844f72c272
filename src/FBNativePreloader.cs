/*
 * Loads the native ad panel prefab from Resources once and caches it in a static field; GenAdPanel
 * returns a new copy, or null while the prefab is not loaded.
 */
using FairyGUI;
using UnityEngine;

public class FBNativePreloader {

    private static GameObject prefabUI;

    public FBNativePreloader() {
        
    }

    public static void InitAdPanel() {
        if (prefabUI != null) {
            return;
        }

        prefabUI = Resources.Load<GameObject>("Prefabs/NativeAdPanel");
    }

    public static GameObject GenAdPanel() {
        if (prefabUI == null) {
            return null;
        }

        return GameObject.Instantiate(prefabUI);
    }

    private static void OnPrefabComplet(GameObject obj) {
        prefabUI = obj;
    }
}
