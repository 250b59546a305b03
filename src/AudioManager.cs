/*
 * Keeps one persistent component that loads every AudioClip under a Resources "Sound" folder into
 * a name-keyed map and tracks each playing clip as a SoundSource2 in a linked list. Play always
 * starts a new source. StaticPlay starts one only if the clip is not already in the list, or after
 * stopping its copies, and stopWithName stops them. Each frame, Update drops entries whose object
 * is gone, ticks the rest, removes finished ones, then applies the sound flag to the global
 * listener pause. On each level load the list is pruned and "bgm" is restarted.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioManager : MonoBehaviour
{
    public AudioManager()
    {

    }
    /// <summary>
    /// The single live manager, set by the first Awake and returned by Instance.
    /// </summary>
    private static AudioManager instance;

    private Dictionary<string, AudioClip> MusicLibrary = new Dictionary<string, AudioClip>();

    private LinkedList<SoundSource2> Sounds = new LinkedList<SoundSource2>();

    /// <summary>
    /// Last loaded level index, kept only for levels other than 0 and 1.
    /// </summary>
    public static int loadedLvInt;

    /// <summary>
    /// Update copies this into AudioListener.pause every frame, so false mutes all audio until it
    /// is set true again.
    /// </summary>
    private bool SoundFlag = true;
    // Use this for initialization
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != null && instance.gameObject != this.gameObject)
        {
            Destroy(this.gameObject);
        }

        MusicLibrary = new Dictionary<string, AudioClip>();
        // Clips are keyed by asset name. Two clips with the same name make Add throw, and a name
        // that was not loaded makes later lookups throw KeyNotFoundException.
        Object[] objs = Resources.LoadAll("Sound", typeof(AudioClip));

        foreach (Object a in objs)
        {
            MusicLibrary.Add(a.name, (AudioClip)a);
        }

        Sounds.Clear();

        // Keeps the manager and its list across scene loads. The sources it creates are not marked
        // this way, and OnLevelWasLoaded prunes any whose object is gone.
        DontDestroyOnLoad(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        // Each dead entry is removed wherever it lies, and the walk starts again from the front.
        LinkedListNode<SoundSource2> PSS = Sounds.First;
        while (PSS != null)
        {
            if (PSS.Value.gameObject == null)
            {
                Sounds.Remove(PSS);
                PSS = Sounds.First;
            }
            else
            {
                PSS = PSS.Next;
            }
        }

        LinkedListNode<SoundSource2> CurrentSound = Sounds.First;
        LinkedListNode<SoundSource2> NextSound;

        while (CurrentSound != null)
        {
            // Next is read before Remove because a removed node no longer links to the rest of the
            // list.
            NextSound = CurrentSound.Next;

            // Destroys the source's object once its clip stops playing, and IsDone then reports it
            // finished, so it leaves the list this frame.
            CurrentSound.Value.Update();

            if (CurrentSound.Value.IsDone())
            {
                Sounds.Remove(CurrentSound);
            }

            CurrentSound = NextSound;
        }

        if (!SoundFlag)
        {
            AudioListener.pause = true;
        }
        else
        {
            AudioListener.pause = false;
        }
    }

    public static AudioManager Instance()
    {
        if (instance == null)
        {
            // AddComponent runs Awake at once, which assigns instance, so the return below gives
            // the new manager.
            GameObject obj = new GameObject("AudioManager");
            //              ^No space! ALWAYS AUDIOMANAGER!
            obj.AddComponent<AudioManager>();
        }
        return instance;
    }

    public void Play(string s, bool loop)
    {
        // Every call adds another source, so calling twice with the same name plays two
        // overlapping copies.
        SoundSource2 NSS = new SoundSource2(MusicLibrary[s], loop);

        Sounds.AddLast(NSS);
    }

    public void StaticPlay(string s, bool loop, bool quitCurrent)
    {
        Debug.Log(Sounds.Count);

        //------------------Get if you wanna static play it even turn the other one off first---------
        if (quitCurrent)
        {
            LinkedListNode<SoundSource2> PSS = Sounds.First;
            while (PSS != null)
            {
                Debug.Log(PSS.Value.gameObject);
                // Matching is by clip, so every copy of s is destroyed before one fresh copy
                // starts; for example, two "bgm" entries become one new one.
                if (PSS.Value.gameObject.GetComponent<AudioSource>().clip == MusicLibrary[s])
                {
                    PSS.Value.Destroy();
                    SoundSource2 tempS = PSS.Value;
                    PSS = PSS.Next;
                    // Remove by value drops the first node holding this source, which is the node
                    // just passed.
                    Sounds.Remove(tempS);
                }
                else
                {
                    PSS = PSS.Next;
                }
            }
            Play(s, loop);
            return;
        }
        //---------------------------Static is here---------------------------------
        for (LinkedListNode<SoundSource2> PSS = Sounds.First; PSS != null; PSS = PSS.Next)
        {
            // Without quitCurrent, any copy of the clip already in the list makes the call return
            // without playing.
            if (PSS.Value.gameObject.GetComponent<AudioSource>().clip == MusicLibrary[s])
            {
                return;
            }
        }

        Play(s, loop);
    }

    public void stopWithName(string s)
    {
        // The next node is read before Remove, as in StaticPlay, so every copy of the clip stops.
        for (LinkedListNode<SoundSource2> PSS = Sounds.First, next; PSS != null; PSS = next)
        {
            next = PSS.Next;
            if (PSS.Value.gameObject.GetComponent<AudioSource>().clip == MusicLibrary[s])
            {
                PSS.Value.Destroy();
                Sounds.Remove(PSS.Value);
            }
        }
    }

    public void TurnSoundOn(bool flag)
    {
        SoundFlag = flag;
    }

    public bool GetSoundOn()
    {
        return SoundFlag;
    }

    void OnLevelWasLoaded(int level)
    {
        LinkedListNode<SoundSource2> PSS = Sounds.First;
        while (PSS != null)
        {
            // Drops entries whose object was destroyed, for example by the scene change, before
            // StaticPlay reads their AudioSource.
            if(PSS.Value.gameObject == null)
            {
                Sounds.Remove(PSS);
                PSS = Sounds.First;
            }
            else
            {
                PSS = PSS.Next;
            }
        }

        // Stops any running copy of "bgm" and starts a looping one, so the music restarts on every
        // level load.
        Instance().StaticPlay("bgm", true, true);

        // Levels 0 and 1 leave loadedLvInt at its previous value.
        if(level != 0 && level != 1)
        {
            loadedLvInt = level;
        }
    }
}
