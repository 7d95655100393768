/*
 * Like DoorTrigger, reacts to a "Player"-tagged collider entering the trigger and picks its action
 * by this object's name, but only while DoorTrigger.isRepeatTrigger is true. RepeatTrigger1 plays
 * GateAnimationIn on GateObject2/Gate and deactivates itself. RepeatTrigger2 replays the DoorObj3
 * gate clips on every entry. Sounds play on temporary AudioSource objects.
 */
using UnityEngine;

[System.Serializable]
public class RepeatTrigger : MonoBehaviour
{
    public GameObject enemyActive;
    public AudioClip metalGateSound;
    public AudioClip stoneDoorSound;

    public virtual void Start()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {

            // When the static flag is false, entering does nothing and the trigger stays active
            // for a later entry.
            if (DoorTrigger.isRepeatTrigger && this.gameObject.name == "RepeatTrigger1")
            {
                GameObject.Find("GateObject2/Gate").animation.Play("GateAnimationIn");
                GameObject.Find("RepeatTrigger1").SetActive(false);
                PlayStoneDoorSound(stoneDoorSound, this.transform.position, 1.0f);
            }
            if (DoorTrigger.isRepeatTrigger && this.gameObject.name == "RepeatTrigger2")
            {
                // This trigger is not deactivated, so each entry while the flag is set replays
                // both clips and the sound.
                GameObject.Find("DoorObj3/Gate 1").animation.Play("Door1In");
                GameObject.Find("DoorObj3/Gate 2").animation.Play("Door2In");
                PlayMetalGateSound(metalGateSound, this.transform.position, 1.0f);
            }
        }
    }


    /// <summary>
    /// Creates a temporary source that plays at full volume out to 100 units and is removed after
    /// clip.length seconds.
    /// </summary>
    public virtual void PlayStoneDoorSound(AudioClip clip, Vector3 position, float volume)
    {
        GameObject soundGameObject = new GameObject("Stone Door");
        soundGameObject.transform.position = position;
        AudioSource source = (AudioSource)soundGameObject.AddComponent(typeof(AudioSource));
        source.minDistance = 100.0f;
        source.clip = clip;
        source.volume = volume;
        source.Play();
        GameObject.Destroy(soundGameObject, clip.length);
    }

    public virtual void PlayMetalGateSound(AudioClip clip, Vector3 position, float volume)
    {
        GameObject soundGameObject = new GameObject("Metal Gate Door");
        soundGameObject.transform.position = position;
        AudioSource source = (AudioSource)soundGameObject.AddComponent(typeof(AudioSource));
        source.minDistance = 100.0f;
        source.clip = clip;
        source.volume = volume;
        source.Play();
        GameObject.Destroy(soundGameObject, clip.length);
    }

}
