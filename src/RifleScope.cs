/*
 * Scope overlay driven by static calls: Activate and Deactivate toggle a shared flag and this
 * object, and a press or drag moves scopeObj to the pointer. While active, each physics step casts
 * a ray from the scope and kills the player on any hit in the Player layer.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RifleScope : MonoBehaviour, IPointerDownHandler, IDragHandler
{
    static bool active = false;
    public GameObject scopeObj;
    static GameObject thisObj;
    public static bool isActive
    {
        get { return active; }
    }

	void Start ()
    {
        // Registers this object for the static calls and hides it until Activate is called.
        thisObj = gameObject;
        Deactivate();
	}

    void FixedUpdate()
    {
        if (!active)
            return;

        // scopeObj's position is treated as a screen point, which matches the pointer positions
        // assigned below.
        Ray ray = Camera.main.ScreenPointToRay(scopeObj.transform.position);
        RaycastHit2D hit = Physics2D.GetRayIntersection(ray, 100f, 1 << LayerMask.NameToLayer("Player"));

        if (hit.collider != null)
        {
            AudioMaster.instance.PlayShoot();
            PlayerControls.player.Kill();
        }
    }

    public static void Activate()
    {
        active = true;

        if (thisObj != null)
            thisObj.SetActive(true);
    }

    public static void Deactivate()
    {
        active = false;

        if (thisObj != null)
            thisObj.SetActive(false);
    }

    public void OnDrag(PointerEventData eventData)
    {
        scopeObj.transform.position = eventData.position;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        scopeObj.transform.position = eventData.pressPosition;
    }
}
