/*
 * Initializes the Easy Mobile runtime in Awake, skipping it when it is already initialized.
 */
using UnityEngine;
using EasyMobile;

[AddComponentMenu("System/Script/Init Easy Mobile")]
public class InitEasyMobile : MonoBehaviour
{
    void Awake()
    {
        if (!EasyMobile.RuntimeManager.IsInitialized())
        {
            EasyMobile.RuntimeManager.Init();    // Init Easy Mobile
        }
    }
}
