/*
 * Drives the ScythWall2 axes in the same staggered cycle as SycthwallFirst. Update schedules four
 * repeating calls once, and each call animates one axe and plays a sound at this object's
 * position.
 */
using UnityEngine;

[System.Serializable]
public class SycthwallSecond : MonoBehaviour
{
    public AudioClip scythwallSound;
    /// <summary>
    /// True until the first Update; clearing it before InvokeRepeating stops duplicate schedules on
    /// later frames.
    /// </summary>
    bool isAxePlay = true;

    public virtual void Start()
    {
    }


    public virtual void Update()
    {
        if (isAxePlay)
        {
            isAxePlay = false;
            // The period is 14 s, with start delays from 0 to 6 s in steps of 2, so the axes swing
            // in the order axe06, axe05, axe04, axe03.
            InvokeRepeating("FirstAxe", 0, 14);
            InvokeRepeating("SecondAxe", 2, 14);
            InvokeRepeating("ThirdAxe", 4, 14);
            InvokeRepeating("ForthhAxe", 6, 14);
        }
    }

    public virtual void FirstAxe()
    {
        GameObject.Find("ScythWall2/axe06").animation.Play("SynthAnimation");
        PlayScythWallSound(scythwallSound, this.transform.position, 1f);
    }

    public virtual void SecondAxe()
    {
        GameObject.Find("ScythWall2/axe05").animation.Play("SynthAnimation");
        PlayScythWallSound(scythwallSound, this.transform.position, 1f);
    }

    public virtual void ThirdAxe()
    {
        GameObject.Find("ScythWall2/axe04").animation.Play("SynthAnimation");
        PlayScythWallSound(scythwallSound, this.transform.position, 1f);
    }

    public virtual void ForthhAxe()
    {
        GameObject.Find("ScythWall2/axe03").animation.Play("SynthAnimation");
        PlayScythWallSound(scythwallSound, this.transform.position, 1f);
    }


    /// <summary>
    /// Like the other walls, this one plays its sound only while MainMenue.isSound is set.
    /// </summary>
    public virtual void PlayScythWallSound(AudioClip clip, Vector3 position, float volume)
    {
        if (MainMenue.isSound)
        {
            GameObject soundGameObject = new GameObject("Scyth Wall Second");
            soundGameObject.transform.position = position;
            AudioSource source = (AudioSource)soundGameObject.AddComponent(typeof(AudioSource));
            // With linear rolloff and a maxDistance of 50, the sound is inaudible beyond 50 units.
            source.audio.rolloffMode = AudioRolloffMode.Linear;
            source.maxDistance = 50;
            source.clip = clip;
            // The volume argument is not used; every swing plays at 0.3.
            source.volume = 0.3f;
            source.Play();
            // Destroying after clip.length seconds removes the temporary object once the clip
            // ends.
            GameObject.Destroy(soundGameObject, clip.length);
        }
    }

}
