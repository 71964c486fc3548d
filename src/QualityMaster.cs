/*
 * On Start, OpenGL ES 2 devices drop to quality level 1 and 70% of the screen resolution once per
 * run; the low-end post-processing profile is applied whenever low settings are on, and the frame
 * rate is capped at 30.
 */
using UnityEngine;
using UnityEngine.PostProcessing;

public class QualityMaster : MonoBehaviour
{
    public static bool lowSettings = false;
    public PostProcessingProfile lowEndProfile;

    void Start ()
    {
        Debug.Log(SystemInfo.graphicsDeviceType + " " + QualitySettings.GetQualityLevel() + " " + Screen.currentResolution);

        if (!lowSettings && SystemInfo.graphicsDeviceType == UnityEngine.Rendering.GraphicsDeviceType.OpenGLES2)
        {
            Debug.Log("Low Settings");
            QualitySettings.SetQualityLevel(1);
            lowSettings = true;

            // For example, 1920×1080 becomes 1344×756; because lowSettings is static, the
            // resolution is not shrunk again when later scenes start.
            float newWidth = Screen.currentResolution.width * 0.7f;
            float newHeight = Screen.currentResolution.height * 0.7f;

            Screen.SetResolution((int)newWidth, (int)newHeight, true);
        }

        if (lowSettings)
        {
            GetComponent<PostProcessingBehaviour>().profile = lowEndProfile;
        }

        Application.targetFrameRate = 30;
    }
}
