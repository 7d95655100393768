/*
 * Animates the four ScythWall3 axes one after another every 14 seconds, scheduled once from
 * Update. Each swing plays a short sound only while MainMenue.isSound is set.
 */
using UnityEngine;

[System.Serializable]
public class SycthwallThird : MonoBehaviour
{
    public AudioClip scythwallSound;
    /// <summary>
    /// Guards the one-time InvokeRepeating setup in Update.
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
            // The four schedules share one 14 s period. With 2 s offsets there is one swing every
            // 2 s for 6 s, then an 8 s pause before axe06 swings again at 14 s.
            InvokeRepeating("FirstAxe", 0, 14);
            InvokeRepeating("SecondAxe", 2, 14);
            InvokeRepeating("ThirdAxe", 4, 14);
            InvokeRepeating("ForthhAxe", 6, 14);
        }
    }
    public virtual void FirstAxe()
    {
        // Looks the axe up by path on every call; if ScythWall3/axe06 is not found, Find returns
        // null and the animation access throws.
        GameObject.Find("ScythWall3/axe06").animation.Play("SynthAnimation");
        PlayScythWallSound(scythwallSound, this.transform.position, 1f);
    }

    public virtual void SecondAxe()
    {
        GameObject.Find("ScythWall3/axe05").animation.Play("SynthAnimation");
        PlayScythWallSound(scythwallSound, this.transform.position, 1f);
    }

    public virtual void ThirdAxe()
    {
        GameObject.Find("ScythWall3/axe04").animation.Play("SynthAnimation");
        PlayScythWallSound(scythwallSound, this.transform.position, 1f);
    }

    public virtual void ForthhAxe()
    {
        GameObject.Find("ScythWall3/axe03").animation.Play("SynthAnimation");
        PlayScythWallSound(scythwallSound, this.transform.position, 1f);
    }


    public virtual void PlayScythWallSound(AudioClip clip, Vector3 position, float volume)
    {
        if (MainMenue.isSound)
        {
            GameObject soundGameObject = new GameObject("Scyth Wall Third");
            soundGameObject.transform.position = position;
            AudioSource source = (AudioSource)soundGameObject.AddComponent(typeof(AudioSource));
            // Linear rolloff silences the sound past 50 units; volume is always 0.3.
            source.audio.rolloffMode = AudioRolloffMode.Linear;
            source.maxDistance = 50;
            source.clip = clip;
            source.volume = 0.3f;
            source.Play();
            GameObject.Destroy(soundGameObject, clip.length);
        }

    }

}
