/*
 * Wraps one AudioClip in its own GameObject with an AudioSource that starts playing as soon as it
 * is constructed. Update destroys the object once playback stops, and IsDone then reports true,
 * letting the owner drop it from its list.
 */
using UnityEngine;

public class SoundSource2 {
    public GameObject gameObject;

    public SoundSource2(AudioClip a, bool Loop)
    {
        gameObject = new GameObject("SoundSource2");

        gameObject.AddComponent<AudioSource>();
        gameObject.GetComponent<AudioSource>().clip = a;

        gameObject.GetComponent<AudioSource>().rolloffMode = AudioRolloffMode.Custom;
        gameObject.GetComponent<AudioSource>().maxDistance = 10000;

        if (Loop)
        {
            gameObject.GetComponent<AudioSource>().loop = true;
        }

        gameObject.GetComponent<AudioSource>().Play();
    }

    public void Update()
    {
        // A looping clip keeps isPlaying true, so only non-looping sources end here.
        if(gameObject != null && !gameObject.GetComponent<AudioSource>().isPlaying)
        {
            Destroy();
        }
    }

    public bool IsDone()
    {
        // Also true before destruction completes, since Unity's Destroy takes effect at the end of
        // the frame.
        return gameObject == null || !gameObject.GetComponent<AudioSource>().isPlaying;
    }

    public void Destroy()
    {
        GameObject.Destroy(gameObject);
    }
}
