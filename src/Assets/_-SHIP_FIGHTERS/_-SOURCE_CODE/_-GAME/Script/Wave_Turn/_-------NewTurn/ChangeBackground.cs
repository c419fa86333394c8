/*
 * Scrolls the background and the decor downward each frame, each at its own speed.
 * SetSpeedMoveBackGround cancels any running change and blends both speeds linearly to the new
 * values over timeChange seconds.
 */
using System.Collections;
using UnityEngine;
using ZenveZa;

public class ChangeBackground : Singleton<ChangeBackground>
{
    [SerializeField] private Transform background;
    [SerializeField] private Transform decor;

    public float speedBG = 1f;
    public float speedDecor = 1.3f;

    public void SetSpeedMoveBackGround(float speedBGNew, float speedDecorNew, float timeChange)
    {
        StopAllCoroutines();
        StartCoroutine(ChangeSpeed(speedBGNew, speedDecorNew, timeChange));
    }

    IEnumerator ChangeSpeed(float speedBGNew, float speedDecorNew, float timeChange)
    {
        float speedBGOld = speedBG;
        float speedDecorOld = speedDecor;
        for (float time = 0f; time < timeChange; time += Time.deltaTime)
        {
            // For example, going from 1 to 3 over 2 seconds, at 0.5 seconds speedBG is 1 + 2 × 0.5
            // / 2 = 1.5.
            speedBG = speedBGOld + (speedBGNew - speedBGOld) * time / timeChange;
            speedDecor = speedDecorOld + (speedDecorNew - speedDecorOld) * time / timeChange;
            yield return null;
        }
        // Sets the exact targets after the loop, and does so at once when timeChange is zero or
        // less.
        speedBG = speedBGNew;
        speedDecor = speedDecorNew;
    }

    void Update()
    {
        if (background != null)
        {
            background.localPosition -= Vector3.up * speedBG * Time.deltaTime;
        }
        if (decor != null)
        {
            decor.localPosition -= Vector3.up * speedDecor * Time.deltaTime;
        }
    }
}
