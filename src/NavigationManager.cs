/*
 * Keeps a static registry of NavigationObject menus by key, rebuilt in Start from loaded objects,
 * so any code can look up a menu and show it with an animation or hide it with a fade.
 */
using UnityEngine;
using System.Collections.Generic;

public class NavigationManager : MonoBehaviour
{
    public static NavigationObject current;
    bool init;

    //store all the navigation menu's in memory to be easily accessed by the collection
    static Dictionary<string, NavigationObject> vals = new Dictionary<string, NavigationObject>();
    /// <summary>
    /// A repeated key replaces the earlier object.
    /// </summary>
    public static void Set(string key, NavigationObject obj)
    {
        if (key == null) return;
        if (!vals.ContainsKey(key))
            vals[key] = obj;
        else vals[key] = obj;
    }

    public static NavigationObject Get(string key)
    {
        if (vals.ContainsKey(key))
            return vals[key];
        return null;
    }

    public static void SetActive(string key, bool val)
    {
        NavigationObject obj = Get(key);
        if (obj)
        {
            obj.gameObject.SetActive(val);
            if (val) obj.Animate();
            else obj.Fade();
        }

    }

    public void Start()
    {
        // Clearing first keeps menus from an earlier load out of the lookup.
        vals.Clear();
        Object[] menus = Resources.FindObjectsOfTypeAll(typeof(NavigationObject));
        foreach (Object m in menus)
        {
            NavigationObject nav = m as NavigationObject;
            // FindObjectsOfTypeAll also returns assets and hidden objects, so only those with no
            // hide flags are registered.
            if (nav.hideFlags == HideFlags.None)
                Set(nav.key, nav);
        }

        // Null if no menu has the key "Main".
        current = Get("Main");
        init = false;
    }
}
