// Stand-ins for Unity's graphics device types, ads, post-processing, cross-platform input and store, and AppMetrica.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Rendering
{
    public enum GraphicsDeviceType
    {
        OpenGLES2,
        OpenGLES3
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isInitialized;
        public static ShowResult result = ShowResult.Finished;

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
            Console.WriteLine("ads initialized " + gameId);
        }

        public static bool IsReady(string placementId)
        {
            // Ready for any placement once initialized; Unity Ads checks each placement
            // separately.
            return isInitialized;
        }

        // Answers at once: Finished, or the result a test set.
        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("ad " + placementId + " " + result);
            options.resultCallback(result);
        }
    }
}

namespace UnityEngine.PostProcessing
{
    public class PostProcessingProfile : Object
    {
    }

    public class PostProcessingBehaviour : MonoBehaviour
    {
        public PostProcessingProfile profile;
    }
}

namespace UnityEngine.Purchasing
{
    // No store here: every purchase answers unpaid.
    public class IAPButton : MonoBehaviour, IPointerClickHandler
    {
        public UnityEvent onPurchaseFailed = new UnityEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            onPurchaseFailed.Invoke();
        }
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    // The on-screen buttons share the host's table of held keys.
    public static class CrossPlatformInputManager
    {
        public static bool GetButton(string name)
        {
            return Input.held.ContainsKey(name);
        }

        public static bool GetButtonDown(string name)
        {
            return Input.IsDown(name);
        }
    }
}

public class AppMetrica
{
    public static readonly AppMetrica Instance = new AppMetrica();

    public void ReportEvent(string message, IDictionary<string, object> parameters)
    {
        // Prints the event instead of sending it to AppMetrica.
        Console.WriteLine("event " + message + " {" + string.Join(", ", parameters.Select(p => p.Key + ": " + p.Value)) + "}");
    }
}
