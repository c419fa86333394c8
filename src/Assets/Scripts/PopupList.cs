/*
 * Serializable list of popup objects addressed by GameObject name. Find returns the first match,
 * or null when none matches, so every other method needs the name to exist in the array.
 */
using System;
using UnityEngine;

[Serializable]
public class PopupList
{
    public GameObject[] popups;

    public GameObject Find(string popupName)
    {
        return Array.Find(popups, popup => popup.name == popupName);
    }

    public bool IsActive(string popupName)
    {
        return Find(popupName).activeSelf;
    }

    public void Show(string popupName, params object[] data)
    {
        GameObject popup = Find(popupName);
        popup.SetActive(true);
        // Extra arguments are joined with spaces into the popup's UILabel; for example, Show("X",
        // 2, "Gold") sets "2 Gold".
        if (data.Length > 0)
        {
            popup.GetComponent<UILabel>().text = string.Join(" ", data);
        }
    }

    public void ShowOnly(string popupName)
    {
        foreach (GameObject popup in popups)
        {
            popup.SetActive(popup.name == popupName);
        }
    }

    public void Hide(string popupName)
    {
        Find(popupName).SetActive(false);
    }

    public void ChangeDepth(string popupName)
    {
        Find(popupName).transform.SetAsLastSibling();
    }
}
