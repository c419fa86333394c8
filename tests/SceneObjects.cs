/*
 * Searches the active scene breadth-first for the first GameObject with exactly the given name,
 * inactive ones included, and returns it or null.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class SceneObjects
{
    public static GameObject Find(string name)
    {
        List<Transform> open = new List<Transform>();
        foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects())
        {
            open.Add(root.transform);
        }
        // The list doubles as the queue: children are appended while it is walked.
        for (int i = 0; i < open.Count; i++)
        {
            if (open[i].gameObject.name == name)
            {
                return open[i].gameObject;
            }
            for (int c = 0; c < open[i].childCount; c++)
            {
                open.Add(open[i].GetChild(c));
            }
        }
        return null;
    }
}
