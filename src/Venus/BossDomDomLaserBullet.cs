/*
 * Draws a two-stage laser whose line renderers and edge colliders grow and then shrink point by
 * point. OnEnable finds the object tagged "player", enables both colliders and starts Draw. Draw
 * lays 16 points on a vertical line set by the player's height and reveals one every 0.04 s.
 * Partway through it starts HideLine, which removes points from the front, so the beam travels.
 * After the reveal, Draw plays the effect and starts DrawLaserStep2, which repeats the pattern
 * toward the player's position. HideLineStep2 then destroys the object. OnDisable empties both
 * point lists, because each draw appends 16 new points.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossDomDomLaserBullet : MonoBehaviour
{
    public LineRenderer line;
    public LineRenderer lineStep2;
    public Transform player;
    /// <summary>
    /// Shared by both stages; each stage resets startPos to zero before computing its points.
    /// </summary>
    private Vector3 startPos;
    private Vector3 endPos;
    public Transform positionLaserStep2;
    public float timeDuration;
    /// <summary>
    /// Points of the first line; cleared in OnDisable so that a re-enabled laser does not append to
    /// old points.
    /// </summary>
    private List<Vector3> arrPoint = new List<Vector3>();
    private List<Vector3> arrPointStep2 = new List<Vector3>();
    public ParticleSystem effect;
    private EdgeCollider2D collider;
    public EdgeCollider2D colliderStep2;

    void OnEnable()
    {
        player = GameObject.FindGameObjectWithTag("player").transform;
        collider = GetComponent<EdgeCollider2D>();
        collider.enabled = true;
        colliderStep2.enabled = true;
        StartCoroutine(Draw());
    }

    void OnDisable()
    {
        endPos = Vector3.zero;
        arrPoint.Clear();
        arrPointStep2.Clear();
        line.positionCount = 0;
        lineStep2.positionCount = 0;
        player = null;
    }

    public IEnumerator Draw()
    {
        if (player == null)
        {
            player = GameObject.FindGameObjectWithTag("player").transform;
        }

        for (int i = 0; i < 16; i++)
        {
            arrPoint.Add(Vector3.zero);
        }

        line.SetPositions(arrPoint.ToArray());
        collider.edgeRadius = 0.2f;

        startPos = Vector3.zero;
        Vector3 playerCache = player.position;

        // A player above y = 2 is treated as being at y = -4.
        if (playerCache.y > 2)
        {
            playerCache.y = -4;
        }

        endPos = new Vector3(startPos.x, playerCache.y);
        //For setting position for effect and second line position
        lineStep2.gameObject.transform.position = new Vector3(transform.position.x, playerCache.y + transform.position.y, 0);
        effect.gameObject.transform.position = lineStep2.gameObject.transform.position;

        // endPos shares startPos.x, so pointX is 0 and the line is vertical. With the player at y
        // = -4, pointY is (0 - (-4)) / 16 = 0.25, so point i sits at y = 0.25 * i.
        float pointX = (startPos.x - endPos.x) / 16f;
        float pointY = (startPos.y - endPos.y) / 16f;

        for (int i = 1; i < 16; i++)
        {
            arrPoint[i] = new Vector3(startPos.x + pointX * i, startPos.y + pointY * i);
        }
        line.SetVertexCount(1);
        line.SetPosition(0, new Vector3(arrPoint[0].x, 0, 0));

        List<Vector3> temp = new List<Vector3>();
        // Reveals points 1 to 14, one every 0.04 s, and rebuilds the collider from the revealed
        // points, which leaves out point 0. At point 10 HideLine starts, and for the last four
        // ticks both coroutines write to the same line and collider.
        for (int i = 1; i < arrPoint.Count - 1; i++)
        {
            yield return new WaitForSeconds(0.04f);
            line.SetVertexCount(i + 1);
            line.SetPosition(i, arrPoint[i]);
            temp.Add(arrPoint[i]);
            collider.points = ConvertArray(temp.ToArray());
            if (i == 10)
            {
                StartCoroutine(HideLine());
            }
        }

        effect.gameObject.SetActive(true);
        effect.Play();
        StartCoroutine(DrawLaserStep2());
    }

    public IEnumerator DrawLaserStep2()
    {
        yield return new WaitForSeconds(0.25f);
        if (player == null)
        {
            player = GameObject.FindGameObjectWithTag("player").transform;
        }

        for (int i = 0; i < 16; i++)
        {
            arrPointStep2.Add(Vector3.zero);
        }

        lineStep2.SetPositions(arrPointStep2.ToArray());
        colliderStep2.edgeRadius = 0.2f;

        startPos = Vector3.zero;
        Vector3 playerCache = player.position;
        // Divides by 10 while still using 16 points, so point 10 lands at the player's
        // coordinates. The last revealed point, 14, lies 1.4 times as far from the origin.
        float pointX = (startPos.x - playerCache.x) / 10f;
        float pointY = (startPos.y - playerCache.y) / 10f;

        for (int i = 1; i < 16; i++)
        {
            arrPointStep2[i] = new Vector3(startPos.x + pointX * i, startPos.y + pointY * i);
        }
        lineStep2.SetVertexCount(1);
        lineStep2.SetPosition(0, new Vector3(arrPointStep2[0].x, 0, 0));

        List<Vector3> temp = new List<Vector3>();
        for (int i = 1; i < arrPointStep2.Count - 1; i++)
        {
            yield return new WaitForSeconds(0.04f);
            lineStep2.SetVertexCount(i + 1);
            lineStep2.SetPosition(i, arrPointStep2[i]);
            temp.Add(arrPointStep2[i]);
            colliderStep2.points = ConvertArray(temp.ToArray());

            if (i == 10)
            {
                StartCoroutine(HideLineStep2());
            }
        }
    }

    /// <summary>
    /// Copies all 16 points and drops the front one every 0.04 s, taking 16 ticks (0.64 s). When
    /// the list is empty it stops the effect and disables the first collider.
    /// </summary>
    public IEnumerator HideLine()
    {
        List<Vector3> arr = new List<Vector3>();
        arr.AddRange(arrPoint);
        while (arr.Count > 0)
        {
            yield return new WaitForSeconds(0.04f);
            if (arr.Count == 0)
            {
                break;
            }
            arr.RemoveAt(0);
            line.SetVertexCount(arr.Count);
            line.SetPositions(arr.ToArray());
            collider.points = ConvertArray(arr.ToArray());
        }
        effect.Stop();
        effect.gameObject.SetActive(false);
        collider.enabled = false;
    }

    public IEnumerator HideLineStep2()
    {
        List<Vector3> arr = new List<Vector3>();
        arr.AddRange(arrPointStep2);
        while (arr.Count > 0)
        {
            yield return new WaitForSeconds(0.04f);
            if (arr.Count == 0)
            {
                break;
            }
            arr.RemoveAt(0);
            lineStep2.SetVertexCount(arr.Count);
            lineStep2.SetPositions(arr.ToArray());
            colliderStep2.points = ConvertArray(arr.ToArray());
        }
        colliderStep2.enabled = false;
        // The object is destroyed 0.5 s after the second line is gone, so each laser is used once.
        Destroy(gameObject, 0.5f);
    }

    /// <summary>
    /// Drops z from each point, because EdgeCollider2D takes 2D points.
    /// </summary>
    private Vector2[] ConvertArray(Vector3[] v3)
    {
        Vector2[] v2 = new Vector2[v3.Length];
        for (int i = 0; i < v3.Length; i++)
        {
            Vector3 v = v3[i];
            v2[i] = new Vector2(v.x, v.y);
        }
        return v2;
    }
}
