/*
 * Drives a zombie that leaps onto one named attach point of the player's car and then pushes the
 * car sideways. When the player enters its trigger and the attach point has no children, it runs
 * toward that point each frame. On arrival it becomes a child of the point at a fixed offset and
 * rotation, shows its shoot icon and subscribes to ClampCar.pull. On each pull whose active pair
 * includes its attach point, it plays the attack animation. It also drops the vehicle's antiRoll
 * for one second and adds a sideways impulse. It unsubscribes when disabled or destroyed.
 */
using UnityEngine;
using System.Collections;

public class JumpingZombies : MonoBehaviour {

    public string targetName;
    public Transform target;
    public float speed;
    /// <summary>
    /// Strength of the sideways impulse applied on each matching pull.
    /// </summary>
    public float stregth;

    public bool startJumping = false;
    public AudioClip zombieAttachSound;

    /// <summary>
    /// Offset, relative to the attach point, chosen by targetName in Start.
    /// </summary>
    Vector3 attachedPosition;
    /// <summary>
    /// The attach point's grandparent, which carries ClampCar.
    /// </summary>
    Transform mainCar;

    void OnEnable()
    {
        target = GameObject.Find(targetName).transform;
        
    }
    void OnDisable()
    {
        ClampCar.pull -= StartPulling;

    }

    

    void OnDestroy()
    {

        ClampCar.pull -= StartPulling;
    }


    void Start ()
    {
        target = GameObject.Find(targetName).transform;


        // Any other name leaves the offset at zero.
        if(targetName=="PRR")
        {
            attachedPosition =new Vector3(0.375f,-0.577f,0.045f);
        }

        else if (targetName == "PFR")
        {
            attachedPosition = new Vector3(0.33f, -0.61f, -0.01f);
        }
        else if (targetName == "PFL")
        {
            attachedPosition = new Vector3(-0.02f, -0.67f, 0.19f);
        }

        else if (targetName == "PRL")
        {
            attachedPosition = new Vector3(0.18f, 0.55f, 0.23f);
        }

        // Assumes the attach point sits exactly two levels below the car root.
        mainCar = target.transform.parent.parent.transform;
    }

    void Update(){
	
		if(startJumping){
			// MoveZombie returns false on arrival, so this block runs once, and clearing
			// startJumping stops the chase.
			if(!MoveZombie())
			{
				startJumping = false;
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().PlayOneShot(zombieAttachSound);
                ClampCar.pull += StartPulling;
                GetComponent<Animation>().Play("AttachIdle");
                // Parenting to the attach point makes the zombie move with the car and makes its
                // childCount nonzero, which blocks other zombies from this slot.
                transform.parent = target;
                transform.localPosition = attachedPosition;

                // Left-side points face the zombie at +90 degrees, right-side points at -90.
                if(targetName=="PFL"||targetName=="PRL"){
                    transform.localRotation = Quaternion.Euler(0, 90, 0);
                }else{
                    transform.localRotation = Quaternion.Euler(0, -90, 0);
                }

                transform.GetChild(3).GetChild(0).gameObject.SetActive(true);
                IconEnable();


            }
			
		}
	}
    /// <summary>
    /// Maps each attach point to its shoot control: PRR to ShootDownRight, PFR to ShootUpRight, PFL
    /// to ShootUpLeft, PRL to ShootDownLeft. It turns on that control's first child.
    /// </summary>
    public void IconEnable()
    {
        if (targetName == "PRR")
        {
            GameObject.Find("ShootDownRight").transform.GetChild(0).gameObject.SetActive(true);
        }
        else if (targetName == "PFR")
        {
            GameObject.Find("ShootUpRight").transform.GetChild(0).gameObject.SetActive(true);
        }
        else if (targetName == "PFL")
        {
            GameObject.Find("ShootUpLeft").transform.GetChild(0).gameObject.SetActive(true);
        }
        else if (targetName == "PRL")
        {
            GameObject.Find("ShootDownLeft").transform.GetChild(0).gameObject.SetActive(true);
        }

    }

    /// <summary>
    /// Uses the same mapping as IconEnable and hides the first child.
    /// </summary>
    public void IconDisable()
    {
        if (targetName == "PRR")
        {
            GameObject.Find("ShootDownRight").transform.GetChild(0).gameObject.SetActive(false);
        }
        else if (targetName == "PFR")
        {
            GameObject.Find("ShootUpRight").transform.GetChild(0).gameObject.SetActive(false);
        }
        else if (targetName == "PFL")
        {
            GameObject.Find("ShootUpLeft").transform.GetChild(0).gameObject.SetActive(false);
        }
        else if (targetName == "PRL")
        {
            GameObject.Find("ShootDownLeft").transform.GetChild(0).gameObject.SetActive(false);
        }

    }

    bool MoveZombie()
    {

        float step = speed * Time.deltaTime;
       
        // MoveTowards never overshoots, so the zombie lands exactly on the point once one step
        // covers the gap. The point moves with the car, so the per-frame step has to outpace it.
        transform.position= Vector3.MoveTowards(transform.position, target.position, step);

        if (transform.position != target.position)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.transform.parent.gameObject.CompareTag("Player"))
        {
            // A jump starts only while the slot is empty. The trigger collider is turned off so it
            // can't start twice.
            if (target.childCount == 0)
            {
                GetComponent<BoxCollider>().enabled = false;
                startJumping = true;
                GetComponent<Animation>().Play("run");
            }
        }
        
    }

    

    public void StartPulling()
    {
        if (transform.parent != null)
        {
            // After attaching, the parent is the attach point, so its name is compared with the
            // car's current active pair.
            if (transform.parent.name == mainCar.GetComponent<ClampCar>().pullTurn1 || transform.parent.name == mainCar.GetComponent<ClampCar>().pullTurn2)
            {

                GetComponent<Animation>().Play("Attach");
                GetComponent<Animation>().PlayQueued("AttachIdle");
                // Here parent.parent.parent is the same object as mainCar.
                transform.parent.parent.parent.GetComponent<EVP.VehicleController>().antiRoll = 0f;
                StartCoroutine(ResetRoll(transform.parent.parent.parent));
                // The push follows the attach point's local right axis, scaled by stregth.
                transform.parent.parent.parent.GetComponent<Rigidbody>().AddForce(transform.parent.transform.right * stregth, ForceMode.Impulse);
            }
        }
        
    }


    /// <summary>
    /// Restores antiRoll to 0.5 one second after a pull.
    /// </summary>
    IEnumerator ResetRoll(Transform car)
    {
        yield return new WaitForSeconds(1);
       
        car.GetComponent<EVP.VehicleController>().antiRoll = 0.5f;
    }

}
