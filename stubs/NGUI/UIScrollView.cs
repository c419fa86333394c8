// Stand-in for NGUI's UIScrollView: its content does not scroll here (no momentum); ResetPosition puts it back where it started.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    Vector3 startPosition;

    public Vector3 currentMomentum
    {
        get { return Vector3.zero; }
    }

    void Awake()
    {
        startPosition = transform.localPosition;
    }

    public void ResetPosition()
    {
        transform.localPosition = startPosition;
    }
}
