/*
 * The first time the player enters this trigger, the parent object shakes, a sound plays and a
 * prize spawns and glides to a target position; prizeSpawned keeps this to once per instance.
 */
using UnityEngine;
using System.Collections;

public class MarioTrigger : MonoBehaviour
{
    public Transform prizePosTransform;
    public GameObject prizePrefab;

    GameObject prize;
    bool prizeSpawned;
    Vector3 prizePos;

    void Start()
    {
        // The target is read once here, so later moves of prizePosTransform are not followed.
        prizePos = prizePosTransform.position;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (prizeSpawned)
            return;

        if (col.CompareTag("Player"))
        {
            prizeSpawned = true;
            StartCoroutine(ShakeCor());
            StartCoroutine(SpawnPrize());
            AudioMaster.instance.PlayMario();
        }
    }

    IEnumerator SpawnPrize()
    {
        prize = Instantiate(prizePrefab, transform.position, Quaternion.identity, transform);
        prize.transform.localScale = new Vector3(30f, 30f, 1f);

        // Every 0.01 s the prize covers 10% of the remaining gap, so the distance shrinks
        // geometrically until it is under 0.11 units and the prize snaps into place.
        while ((prize.transform.position - prizePos).magnitude > 0.11f)
        {
            yield return new WaitForSeconds(0.01f);
            prize.transform.position = Vector3.Lerp(prize.transform.position, prizePos, 0.1f);
        }

        prize.transform.position = prizePos;
        prize.GetComponent<BoxCollider2D>().enabled = true;
    }

    IEnumerator ShakeCor()
    {
        Transform par = transform.parent;
        Vector3 oldPos = par.position;
        for (int i = 0; i < 20; i++)
        {
            yield return new WaitForSeconds(0.01f);
            par.position = oldPos + new Vector3(0f, Random.Range(-0.1f, 0.1f), 0f);
        }
        // Restores the exact starting position after the random vertical jitter.
        par.position = oldPos;
    }
}
