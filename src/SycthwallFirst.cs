/*
 * Runs a repeating four-axe cycle on ScythWall1. On the first frame it schedules one method per
 * axe; each plays SynthAnimation on its axe and a short sound when sound is enabled in MainMenue.
 */
using UnityEngine;

/// <summary>
/// The three wall scripts differ only in the wall path and sound object name.
/// </summary>
[System.Serializable]
public class SycthwallFirst : MonoBehaviour
{
    /// <summary>
    /// Cleared on the first Update so the schedules are set up only once.
    /// </summary>
    bool isAxePlay = true;
    public AudioClip scythwallSound;

    public virtual void Start()
    {
    }


    public virtual void Update()
    {
        if (isAxePlay)
        {
            isAxePlay = false;
            // Each call repeats every 14 seconds with offsets of 0, 2, 4 and 6. So axe06 swings at
            // 0, 14 and 28 s, axe05 at 2 and 16 s, and so on, leaving an 8 second gap after axe03.
            InvokeRepeating("FirstAxe", 0, 14);
            InvokeRepeating("SecondAxe", 2, 14);
            InvokeRepeating("ThirdAxe", 4, 14);
            InvokeRepeating("ForthhAxe", 6, 14);
        }
    }

    public virtual void FirstAxe()
    {
        GameObject.Find("ScythWall1/axe06").animation.Play("SynthAnimation");
        PlayScythWallSound(scythwallSound, this.transform.position, 1f);
    }

    public virtual void SecondAxe()
    {
        GameObject.Find("ScythWall1/axe05").animation.Play("SynthAnimation");
        PlayScythWallSound(scythwallSound, this.transform.position, 1f);
    }

    public virtual void ThirdAxe()
    {
        GameObject.Find("ScythWall1/axe04").animation.Play("SynthAnimation");
        PlayScythWallSound(scythwallSound, this.transform.position, 1f);
    }

    public virtual void ForthhAxe()
    {
        GameObject.Find("ScythWall1/axe03").animation.Play("SynthAnimation");
        PlayScythWallSound(scythwallSound, this.transform.position, 1f);
    }

    public virtual void PlayScythWallSound(AudioClip clip, Vector3 position, float volume)
    {
        if (MainMenue.isSound)
        {
            GameObject soundGameObject = new GameObject("Scyth Wall First");
            soundGameObject.transform.position = position;
            AudioSource source = (AudioSource)soundGameObject.AddComponent(typeof(AudioSource));
            // Linear rolloff fades the sound to silence at 50 units; volume is fixed at 0.3
            // whatever the argument.
            source.audio.rolloffMode = AudioRolloffMode.Linear;
            source.maxDistance = 50;
            source.clip = clip;
            source.volume = 0.3f;
            source.Play();
            GameObject.Destroy(soundGameObject, clip.length);
        }
    }

}
