/*
 * Responds when a collider tagged "Player" enters this trigger, choosing its action by the name of
 * the object the script sits on. Each named case animates gates or doors looked up by scene path
 * and, in most cases, deactivates the trigger so it fires once. A case may also play a positional
 * sound and switch on an enemy from enemyActive, or the finished object. The sound helpers create
 * a temporary AudioSource object that is destroyed once its clip has played.
 */
using UnityEngine;

[System.Serializable]
public class DoorTrigger : MonoBehaviour
{

    /// <summary>
    /// Switched on only by DoorTrigger9.
    /// </summary>
    public GameObject finished;
    /// <summary>
    /// Indexed 0 to 6 by DoorTrigger2 through DoorTrigger8, so it needs at least seven entries once
    /// those fire; for example, DoorTrigger5 uses index 3.
    /// </summary>
    public GameObject[] enemyActive;
    public AudioClip stoneDoorSound;
    public AudioClip metalGateSound;

    /// <summary>
    /// Static, so one value is shared by every instance; RepeatTrigger reads it to decide whether
    /// to act.
    /// </summary>
    public static bool isRepeatTrigger;

    public virtual void Start()
    {

    }


    public virtual void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "Player")
        {
            Debug.Log(this.gameObject.name);
            // Setting the trigger object inactive stops further trigger events on it, which makes
            // this case fire only once.
            if (this.gameObject.name == "DoorTrigger1")
            {
                GameObject.Find("GateObject1/Gate").animation.Play("GateAnimationIn");
                GameObject.Find("DoorTrigger1").SetActive(false);
                PlayStoneDoorSound(stoneDoorSound, this.transform.position, 1.0f);
            }
            if (this.gameObject.name == "DoorTrigger2")
            {
                GameObject.Find("DoorObj1/Gate 1").animation.Play("Door1In");
                GameObject.Find("DoorObj1/Gate 2").animation.Play("Door2In");
                PlayMetalGateSound(metalGateSound, this.transform.position, 1.0f);

                // Plays the Out clip on the same gate that DoorTrigger1 animated with
                // GateAnimationIn; both sounds start together at the trigger's position.
                GameObject.Find("GateObject1/Gate").animation.Play("GateAnimationOut");
                GameObject.Find("DoorTrigger2").SetActive(false);
                PlayStoneDoorSound(stoneDoorSound, this.transform.position, 1.0f);
                enemyActive[0].SetActive(true);
            }
            if (this.gameObject.name == "DoorTrigger3")
            {
                GameObject.Find("DoorObj3/Gate 1").animation.Play("Door1In");
                GameObject.Find("DoorObj3/Gate 2").animation.Play("Door2In");
                GameObject.Find("DoorTrigger3").SetActive(false);
                PlayMetalGateSound(metalGateSound, this.transform.position, 1.0f);
                enemyActive[1].SetActive(true);
            }

            if (this.gameObject.name == "DoorTrigger4")
            {
                GameObject.Find("DoorObj2/Gate 1").animation.Play("Door1In");
                GameObject.Find("DoorObj2/Gate 2").animation.Play("Door2In");
                GameObject.Find("DoorTrigger4").SetActive(false);
                PlayMetalGateSound(metalGateSound, this.transform.position, 1.0f);
                enemyActive[2].SetActive(true);
            }
            // DoorTrigger5 and DoorTrigger6 stay active, so each new player entry calls
            // SetActive(true) on their enemy again.
            if (this.gameObject.name == "DoorTrigger5")
            {
                enemyActive[3].SetActive(true);
            }
            if (this.gameObject.name == "DoorTrigger6")
            {
                enemyActive[4].SetActive(true);
            }
            if (this.gameObject.name == "DoorTrigger7")
            {
                GameObject.Find("GateObject3/Gate").animation.Play("GateAnimationIn");
                GameObject.Find("DoorTrigger7").SetActive(false);
                PlayStoneDoorSound(stoneDoorSound, this.transform.position, 1.0f);
                enemyActive[5].SetActive(true);

            }
            if (this.gameObject.name == "DoorTrigger8")
            {
                GameObject.Find("DoorObj4/Gate 1").animation.Play("Door1In");
                GameObject.Find("DoorObj4/Gate 2").animation.Play("Door2In");
                GameObject.Find("DoorTrigger8").SetActive(false);
                PlayMetalGateSound(metalGateSound, this.transform.position, 1.0f);
                enemyActive[6].SetActive(true);
            }
            if (this.gameObject.name == "DoorTrigger9")
            {
                finished.SetActive(true);
                GameObject.Find("DoorTrigger9").SetActive(false);
            }
        }
    }

    /// <summary>
    /// A minDistance of 100 keeps the sound at full volume within 100 units. The object is
    /// destroyed after clip.length seconds, so clip must be assigned.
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

    /// <summary>
    /// Same as PlayStoneDoorSound apart from the name given to the temporary object.
    /// </summary>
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
