/*
 * Base for queued popups: ShowPopup places the popup 1080 units above its parent's origin and
 * slides it down, and HidePopup slides it back up before telling PopupMaster to destroy it and
 * free the queue. Subclasses report their type and fill in content from the Initialize arguments.
 */
using UnityEngine;
using System.Collections;

public abstract class PopupWindowBase : MonoBehaviour
{
    public abstract PopupTypes PopupType { get; }

    public void ShowPopup()
    {
        transform.localPosition = new Vector3(0f, 1080f, 0f);
        this.gameObject.SetActive(true);

        StartCoroutine(SmoothShow());
    }

    IEnumerator SmoothShow()
    {
        while ((transform.localPosition - Vector3.zero).magnitude > 0.1f)
        {
            yield return new WaitForSeconds(0.02f);
            transform.localPosition = Vector3.Lerp(transform.localPosition, Vector3.zero, 0.2f);
        }

        transform.localPosition = Vector3.zero;
    }

    public void HidePopup()
    {
        // Stops any running show slide, so two coroutines never pull the position at once.
        StopAllCoroutines();
        StartCoroutine(SmoothHide());
    }

    IEnumerator SmoothHide()
    {
        Vector3 targetPos = new Vector3(0f, 1080f, 0f);

        while ((transform.localPosition - targetPos).magnitude > 5f)
        {
            yield return new WaitForSeconds(0.02f);
            transform.localPosition = Vector3.Lerp(transform.localPosition, targetPos, 0.2f);
        }

        transform.localPosition = targetPos;
        PopupMaster.instance.HideCurrentPopup();
    }

    public abstract void Initialize(params object[] args);
}
