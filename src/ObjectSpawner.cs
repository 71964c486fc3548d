/*
 * Spawns objPrefab every timeOut seconds, optionally at a random horizontal offset, and can
 * destroy itself after the first spawn.
 */
using UnityEngine;

public class ObjectSpawner : MonoBehaviour
{
    public GameObject objPrefab;
    public float timeOut = 2f;
    public bool random = true;
    public bool onlyOnce;

    float lastSpawnTime;

    void Start()
    {
        lastSpawnTime = Time.time;
    }

    void Update()
    {
        if (Time.time - lastSpawnTime > timeOut)
        {
            SpawnObject();
        }
    }

    void SpawnObject()
    {
        lastSpawnTime = Time.time;

        Vector3 spawnPos = transform.position;
        if (random)
            spawnPos = transform.position + new Vector3(Random.Range(-8, 8), 0f, 0f);

        GameObject obj = Instantiate(objPrefab, spawnPos, Quaternion.identity);
        obj.GetComponent<Rigidbody2D>().AddForce(Vector2.down);

        if (onlyOnce)
            Destroy(gameObject);
    }
}
