/*
 * Two static maps work together: mTemplates records the template each copy came from, and mPools
 * holds the inactive copies given back per template. DestroyImmediate looks up the recorded
 * template to find the pool to push into, and Instantiate drains that pool before making a new
 * copy.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pools copies per template: Instantiate reuses a copy given back, DestroyImmediate gives a copy
/// back (inactive) instead of destroying it; an object the pool did not make is destroyed.
/// </summary>
public static class ObjPoolController
{
    private static Dictionary<GameObject, Stack<GameObject>> mPools = new Dictionary<GameObject, Stack<GameObject>>();
    private static Dictionary<GameObject, GameObject> mTemplates = new Dictionary<GameObject, GameObject>();

    public static GameObject Instantiate(GameObject varTemplate)
    {
        Stack<GameObject> tempPool;
        if (mPools.TryGetValue(varTemplate, out tempPool))
        {
            // Copies destroyed elsewhere meanwhile compare equal to null, so they are popped and
            // dropped until a live copy turns up or the stack empties.
            while (tempPool.Count > 0)
            {
                GameObject tempObj = tempPool.Pop();
                if (tempObj != null)
                {
                    tempObj.SetActive(true);
                    return tempObj;
                }
            }
        }
        GameObject tempCopy = Object.Instantiate(varTemplate);
        mTemplates[tempCopy] = varTemplate;
        return tempCopy;
    }

    public static void DestroyImmediate(GameObject varObj)
    {
        GameObject tempTemplate;
        if (!mTemplates.TryGetValue(varObj, out tempTemplate))
        {
            Object.DestroyImmediate(varObj);
            return;
        }
        Stack<GameObject> tempPool;
        if (!mPools.TryGetValue(tempTemplate, out tempPool))
        {
            tempPool = new Stack<GameObject>();
            mPools.Add(tempTemplate, tempPool);
        }
        // A copy given back twice would later be handed to two callers, so a repeat is ignored.
        if (tempPool.Contains(varObj))
        {
            return;
        }
        varObj.SetActive(false);
        tempPool.Push(varObj);
    }
}
