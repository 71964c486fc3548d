using UnityEngine;

public class Water : MonoBehaviour
{
    /// <summary>
    /// Seconds that full air lasts in the water.
    /// </summary>
    public float airTime = 10f;

    static float air = 1f;
    bool playerInside;

    void Awake()
    {
        air = 1f;
    }

    void Update()
    {
        if (!playerInside)
            return;

        air -= Time.deltaTime / airTime;
        if (air <= 0f)
        {
            air = 0f;
            playerInside = false;
            PlayerControls.player.Kill();
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Player"))
            playerInside = true;
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.CompareTag("Player"))
            playerInside = false;
    }

    public static void AddAir(float amount)
    {
        air = Mathf.Min(air + amount, 1f);
    }
}
