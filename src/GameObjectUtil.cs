/*
 * Static helpers that walk a Transform hierarchy: one calls a handler on each child, optionally
 * descending, and the other finds the first transform with a given name.
 */
using UnityEngine;


//Util Function.
public class GameObjectUtil
{
    public delegate void ChildHandler(GameObject child);

    public static void IterateChildren(GameObject gameObject, ChildHandler childHandler, bool recursive)
    {
        DoIterate(gameObject, childHandler, recursive);
    }

    private static void DoIterate(GameObject gameObject, ChildHandler childHandler, bool recursive)
    {
        int childIndex = 0;
        Transform transform;

        childIndex = 0;
        // Visits children in index order and, when recursive, descends into each child right after
        // handling it, giving a pre-order walk. The starting object itself is never passed to the
        // handler.
        while (childIndex < gameObject.transform.GetChildCount())
        {
                transform = gameObject.transform.GetChild(childIndex);
                childHandler.Invoke(transform.gameObject);
    
                if (recursive == true)
                {
                    DoIterate(transform.gameObject, childHandler, true);
                }
            ++childIndex;
        }
    }

    public static Transform FindChildByName(Transform rootObj, string findname)
    {
        // The root is checked first, so a match on rootObj returns it. Otherwise the first match
        // in depth-first order wins, and null means no transform in the subtree has that name.
        if (rootObj.name == findname)
        {
            return rootObj.transform;
        }

        Transform obj = null;
        foreach (Transform child in rootObj)
        {
            obj = FindChildByName(child, findname);
            if (obj != null)
            {
                return obj;
            }
        }

        return null;
    }
}
