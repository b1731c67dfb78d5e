/*
 * Keeps the player's car on the track and drives the game-over flow. Each physics step clamps its
 * yaw and its sideways position and moves the camera rig along with it. A crash, a landing on the
 * ground or a long stretch out of view rolls the car over, stops the camera follow and ends the
 * game once. A coroutine switches which pair of attach points is active every three seconds and
 * raises the static pull event so that attached zombies can push the car.
 */
using UnityEngine;
using System.Collections;

public class ClampCar : MonoBehaviour {

    public delegate void PullNow();
    /// <summary>
    /// JumpingZombies subscribes to this event; it fires every three seconds with pullTurn1 and
    /// pullTurn2 already updated.
    /// </summary>
    public static event PullNow pull;

    public float smoothValue = 0;
    public Transform cameraSync = null;
    public string pullTurn1 = null;
    public string pullTurn2 = null;
    bool playOnce = true;
    public AudioClip rollOverSound;

    bool notHit = true;
    bool rollOverOnce = true;
    bool viewOut = true;
    /// <summary>
    /// Selects which pair StartChanging picks next; it flips on every cycle.
    /// </summary>
    public bool changeTrun=true;
    void Start()
    {
        StartCoroutine(StartChanging());
    }
    void FixedUpdate()
    {

        // Euler yaw is reported in 0 to 360, so angles from 320 up are shifted down by 360 first.
        // For example, 340 becomes -20 and stays, 10 stays 10, and 300 is clamped to 30.
        transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, Mathf.Clamp(checkRange() ? transform.localEulerAngles.y : transform.localEulerAngles.y - 360, -30, 30), transform.localEulerAngles.z);
        transform.localPosition = new Vector3(Mathf.Clamp(transform.localPosition.x, -25, 25), transform.localPosition.y, transform.localPosition.z);
      


        if (notHit == true)
        {
            // Until the car rolls over, the camera rig copies only the car's forward speed.
            cameraSync.transform.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, transform.GetComponent<Rigidbody>().velocity.z);

            // When the car gets more than 15 units ahead, the rig eases toward 9 units behind it.
            if (transform.position.z - cameraSync.position.z > 15f)
            {
                cameraSync.transform.position = new Vector3(cameraSync.transform.position.x, cameraSync.transform.position.y, (Mathf.Lerp(cameraSync.transform.position.z, transform.position.z - 9f, Time.deltaTime * smoothValue)));
            }

        }
    }

    /// <summary>
    /// Returns false only for yaw in [320, 359.9999], which is the range FixedUpdate treats as a
    /// negative angle.
    /// </summary>
    bool checkRange()
    {
        if (transform.localEulerAngles.y <= 359.9999f)
        {
            if (transform.localEulerAngles.y >= 320f)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Runs only once. It mutes the audio on the second child of the last child, ends the camera
    /// follow, hands the rig to AutoMoveAndRotate, hides the four shoot controls, stops the
    /// distance checks and calls GameOver.
    /// </summary>
    public void RollOver()
    {
        if (rollOverOnce == true)
        {
            rollOverOnce = false;
            transform.GetChild(transform.childCount - 1).transform.GetChild(1).GetComponent<AudioSource>().mute = true;
            notHit = false;
            cameraSync.GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = true;

            GameObject.Find("ShootDownRight").gameObject.SetActive(false);
            GameObject.Find("ShootUpRight").gameObject.SetActive(false);
            GameObject.Find("ShootUpLeft").gameObject.SetActive(false);
            GameObject.Find("ShootDownLeft").gameObject.SetActive(false);
            GameObject.Find("UITrigger").GetComponent<ShootingZombies>().chkDistance = false;
            GameObject.Find("UITrigger").GetComponent<UITriger>().GameOver();
           

        }
    }

    /// <summary>
    /// Called by Check; flips the car upside down (z = 180) with the rollover sound, then ends the
    /// game.
    /// </summary>
    public void OutOfView()
    {
        if (viewOut == true)
        {            
            viewOut = false;
            GetComponent<AudioSource>().Stop();
            GetComponent<AudioSource>().PlayOneShot(rollOverSound);
            transform.localRotation = Quaternion.Euler(transform.localEulerAngles.x, transform.localEulerAngles.y, 180);
            RollOver();

        }
    }

    /// <summary>
    /// Hitting a hurdle freezes the body at once. Touching the ground freezes it after two seconds
    /// and flips the car the first time.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.CompareTag("hurdle"))
        {
            GetComponent<EVP.RigidbodyPause>().pause=true;
            GetComponent<AudioSource>().Play();
            RollOver();
        }
        else if (other.gameObject.CompareTag("ground"))
        {
            
                Invoke("PauseBody", 2);
         
            if (playOnce)
            {
                playOnce = false;
               
                GetComponent<AudioSource>().Stop();
                GetComponent<AudioSource>().PlayOneShot(rollOverSound);
                transform.localRotation = Quaternion.Euler(transform.localEulerAngles.x, transform.localEulerAngles.y,180);

            }
            RollOver();
        }
    }

    void PauseBody()
    {
        transform.GetComponent<EVP.RigidbodyPause>().pause = true;
    }

    /// <summary>
    /// Alternates the active pair: the first cycle sets PRR and PFR, the next one PFL and PRL.
    /// </summary>
    IEnumerator StartChanging()
    {
        yield return new WaitForSeconds(3);
        if (changeTrun==true)
        {
            changeTrun = false;
            pullTurn1 = "PRR";
            pullTurn2 = "PFR";
        }
        else
        {
            changeTrun = true;
            pullTurn1 = "PFL";
            pullTurn2 = "PRL";
        }
            
        if (pull != null)
        {
            pull();
        }

        // Starting a new copy of itself makes this loop run every three seconds for as long as the
        // object lives.
        StartCoroutine(StartChanging());
    }
}
