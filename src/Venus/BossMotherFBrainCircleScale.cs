/*
 * Shows the circle elements one after another when enabled. Each element is activated timeBetween
 * seconds after the previous one, and timeShowCircle after the last wait every element gets
 * isDeActive. With three elements and the defaults, activations happen at 0, 3 and 6 s and the
 * flags are set at 15 s.
 */
using ZenveZa;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossMotherFBrainCircleScale : MonoBehaviour
{
    public CircleScaleControll[] circleScaleElement;
    public float timeShowCircle = 6f;
    public float timeBetween = 3f;

    void OnEnable()
    {
        StartCoroutine(StartScaleCircle());
    }

    public IEnumerator StartScaleCircle()
    {
        for (int i = 0; i < circleScaleElement.Length; i++)
        {
            circleScaleElement[i].gameObject.SetActive(true);
            yield return new WaitForSeconds(timeBetween);
        }
        EndCircleScale();
    }

    public void EndCircleScale()
    {

        this.Delay(timeShowCircle, () =>
        {
            for (int i = 0; i < circleScaleElement.Length; i++)
            {
                circleScaleElement[i].isDeActive = true;
            }
        });
    }

    public void DeActive()
    {
        // Deactivates this object only once its first three elements are all inactive, so the
        // array needs at least three entries.
        if (!circleScaleElement[0].gameObject.activeInHierarchy && !circleScaleElement[1].gameObject.activeInHierarchy && !circleScaleElement[2].gameObject.activeInHierarchy)
        {
            gameObject.SetActive(false);
        }
    }
}
