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

    AudioSource musicSource;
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

        musicSource = gameObject.AddComponent<AudioSource>();
        moveSource = gameObject.AddComponent<AudioSource>();
        moveSource.clip = move;
        musicSource.clip = music;
        musicSource.loop = true;
        musicSource.Play();
    }

    public void PlayMario()
    {
        musicSource.PlayOneShot(mario);
    }

    public void PlayShoot()
    {
        musicSource.PlayOneShot(shoot);
    }

    public void PlayClick()
    {
        musicSource.PlayOneShot(click);
    }

    public void PlayJump()
    {
        musicSource.PlayOneShot(jump);
    }

    public void PlayMove()
    {
        if (!moveSource.isPlaying)
            moveSource.Play();
    }

    public void PlaySplat()
    {
        musicSource.PlayOneShot(splat);
    }

    public void StopMusic()
    {
        musicSource.Stop();
    }

    public void AddClickToButtons(GameObject obj)
    {
        foreach (Button button in obj.GetComponentsInChildren<Button>(true))
        {
            button.onClick.AddListener(PlayClick);
        }
    }
}
