using UnityEngine;
using UnityEngine.UI;

public class AudioMaster : MonoBehaviour
{
    public static AudioMaster instance;

    public AudioClip music;
    public AudioClip mario;
    public AudioClip shoot;
    public AudioClip click;
    public AudioClip jump;
    public AudioClip move;
    public AudioClip splat;

    AudioSource audioSource;
    AudioSource moveSource;

    void Awake()
    {
        if (instance)
        {
            DestroyImmediate(gameObject);
            return;
        }

        instance = this;
        DontDestroyOnLoad(gameObject);

        audioSource = gameObject.AddComponent<AudioSource>();
        moveSource = gameObject.AddComponent<AudioSource>();
        moveSource.clip = move;
        audioSource.clip = music;
        audioSource.loop = true;
        audioSource.Play();
    }

    public void PlayMario()
    {
        audioSource.PlayOneShot(mario);
    }

    public void PlayShoot()
    {
        audioSource.PlayOneShot(shoot);
    }

    public void PlayClick()
    {
        audioSource.PlayOneShot(click);
    }

    public void PlayJump()
    {
        audioSource.PlayOneShot(jump);
    }

    public void PlayMove()
    {
        if (!moveSource.isPlaying)
            moveSource.Play();
    }

    public void PlaySplat()
    {
        audioSource.PlayOneShot(splat);
    }

    public void StopMusic()
    {
        audioSource.Stop();
    }

    public void AddClickToButtons(GameObject obj)
    {
        foreach (Button button in obj.GetComponentsInChildren<Button>(true))
        {
            button.onClick.AddListener(PlayClick);
        }
    }
}
