/*
 * Moves background layers against the player's horizontal motion: Parallax turns each player shift
 * into a fraction of a width based on the screen's aspect ratio, and each ParallaxObject scales
 * that fraction by its own range and eases toward the new target.
 */
using UnityEngine;
using System;

[Serializable]
public class ParallaxObject
{
    public Transform objTransform;
    public float speed = 1f;
    public float minX;
    public float maxX;
    public bool inverse;
    public bool randomMove;

    Vector3 newPos;

    public void Init()
    {
        newPos = objTransform.position;
    }

    public void Move()
    {
        if (randomMove)
        {
            if ((objTransform.position - newPos).magnitude < 0.02f)
            {
                // With randomMove set, a new random offset of up to 20% of the range is picked
                // each time the target is reached.
                CalcPosition(UnityEngine.Random.Range(-0.2f, 0.2f));
            }
        }

        objTransform.position = Vector3.Lerp(objTransform.position, newPos, speed * Time.deltaTime);
    }

    public void CalcPosition(float deltaX)
    {
        // With deltaX 0.1, minX -2 and maxX 2, the target moves 0.4 units; inverse flips the
        // direction.
        deltaX *= (maxX - minX);
        if (inverse)
        {
            newPos.x -= deltaX;
        }
        else
        {
            newPos.x += deltaX;
        }
    }
}

public class Parallax : MonoBehaviour
{
    public ParallaxObject[] parObjects;

    float borderX;
    float lastPlayerX;

    Vector3 newPos;

    float mult = 6.375f;

    void Awake()
    {
        float aspect = (float)Screen.width / (float)Screen.height;
        // At 16:9, borderX is 6.375 × 1.778 ≈ 11.33, and each player shift is divided by twice
        // that.
        borderX = mult * aspect;

        foreach (ParallaxObject p in parObjects)
        {
            p.Init();
        }
    }

    void LateUpdate()
    {
        if (!PlayerControls.player)
        {
            foreach (ParallaxObject parObj in parObjects)
            {
                parObj.Move();
            }

            return;
        }

        // Shifts under 0.02 leave lastPlayerX unchanged, so slow movement builds up until it
        // crosses the threshold.
        if (Mathf.Abs(lastPlayerX - PlayerControls.player.transform.position.x) < 0.02f)
        {
            foreach (ParallaxObject parObj in parObjects)
            {
                parObj.Move();
            }
            return;
        }

        float deltaX = (lastPlayerX - PlayerControls.player.transform.position.x) / (borderX*2f);

        foreach (ParallaxObject parObj in parObjects)
        {
            parObj.CalcPosition(deltaX);
            parObj.Move();
        }

        lastPlayerX = PlayerControls.player.transform.position.x;
    }
}
