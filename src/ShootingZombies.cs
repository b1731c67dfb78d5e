/*
 * Fires at zombies sitting under four slot transforms of the tagged Player, and shows a distance
 * readout based on level time. Start finds the muzzle flashes and the PRR, PFR, PFL and PRL slots
 * by child position, so it must run before any shoot or kill call. The four shoot methods share
 * one cooldown flag; each flashes one muzzle, plays the shot sound and hits the first zombie in
 * its slot. KillAllZombies ignores the cooldown and kills the first zombie in every slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShootingZombies : MonoBehaviour {

    //sound---
    public AudioClip shootSound;

    //text---
    public Text distanceText;

    //vars----
    private Transform player;
    private Transform muzzleLeft;
    private Transform muzzleRight;
    private Transform PRR,PFR,PFL,PRL;

    /// <summary>
    /// Shared by all four shoot methods: once any of them fires, every direction is blocked until
    /// EnableShoot runs 1.5 seconds later.
    /// </summary>
    private bool shootLimiter=true;

    public bool chkDistance = true;

    void Update()
    {
        if (chkDistance == true)
        {
            // Distance is level time times ten, truncated: at 12.37 seconds this shows "Distance:
            // 123 Meters".
            distanceText.text = "Distance: " + ((int)(Time.timeSinceLevelLoad * 10)).ToString() + " Meters";
        }
    }

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        // Muzzles are picked by position counted from the end of the Player's children, so adding
        // or reordering children changes which objects are used.
        muzzleLeft = player.GetChild(player.childCount - 3).transform;
        muzzleRight = player.GetChild(player.childCount - 4).transform;

        // PRR, PFR, PFL and PRL are looked up by name under the second-to-last child; a missing
        // name makes FindChild return null and the later .transform throws.
        PRR = player.GetChild(player.childCount - 2).transform.FindChild("PRR").transform;
        PFR = player.GetChild(player.childCount - 2).transform.FindChild("PFR").transform;
        PFL = player.GetChild(player.childCount - 2).transform.FindChild("PFL").transform;
        PRL = player.GetChild(player.childCount - 2).transform.FindChild("PRL").transform;

    }

    public void KillAllZombies()
    {
        

        if (PFR.childCount != 0)
        {
            // Only the first child of a slot is affected, and that child's second-to-last child
            // must carry ZombieHitDetection; a zombie with fewer than two children makes GetChild
            // throw here.
            PFR.GetChild(0).GetChild(PFR.GetChild(0).childCount - 2).GetComponent<ZombieHitDetection>().DeathZombie();
        }


        if (PRR.childCount != 0)
        {
            PRR.GetChild(0).GetChild(PRR.GetChild(0).childCount-2).GetComponent<ZombieHitDetection>().DeathZombie();
        }

        if (PRL.childCount != 0)
        {
            PRL.GetChild(0).GetChild(PRL.GetChild(0).childCount - 2).GetComponent<ZombieHitDetection>().DeathZombie();
        }

        if (PFL.childCount != 0)
        {
            PFL.GetChild(0).GetChild(PFL.GetChild(0).childCount - 2).GetComponent<ZombieHitDetection>().DeathZombie();
        }

    }

    //to DeActivate----
    void MuzzleDeActiveR()
    {
        muzzleRight.gameObject.SetActive(false);
    }

    void MuzzleDeActiveL()
    {
        muzzleLeft.gameObject.SetActive(false);
    }

    //to APctivate---
    void EnableShoot()
    {
        shootLimiter = true;
    }

    /// <summary>
    /// ShootUpRight targets PFR, ShootDownRight PRR, ShootDownLeft PRL and ShootUpLeft PFL; the
    /// right-hand pair flash muzzleRight and the left-hand pair muzzleLeft.
    /// </summary>
    public void ShootUpRight()
    {
        if (shootLimiter == true)
        {
            shootLimiter = false;
            // The cooldown and flash are scheduled before the hit check, so a shot into an empty
            // slot still uses up the 1.5-second cooldown.
            Invoke("EnableShoot", 1.5f);
            muzzleRight.gameObject.SetActive(true);
            Invoke("MuzzleDeActiveR", 0.2f);
            GetComponent<AudioSource>().PlayOneShot(shootSound);

            if (PFR.childCount!=0)
            {
                PFR.GetChild(0).GetChild(PFR.GetChild(0).childCount - 2).GetComponent<ZombieHitDetection>().HitZombie();
            }
        }
    }
    public void ShootDownRight()
    {
        if (shootLimiter == true)
        {
            shootLimiter = false;
            Invoke("EnableShoot", 1.5f);
            muzzleRight.gameObject.SetActive(true);
            Invoke("MuzzleDeActiveR", 0.2f);
            GetComponent<AudioSource>().PlayOneShot(shootSound);

            if (PRR.childCount!=0)
            {
                PRR.GetChild(0).GetChild(PRR.GetChild(0).childCount - 2).GetComponent<ZombieHitDetection>().HitZombie();
            }
        }
    }
    public void ShootDownLeft()
    {
        if (shootLimiter == true)
        {
            shootLimiter = false;
            Invoke("EnableShoot", 1.5f);
            muzzleLeft.gameObject.SetActive(true);
            Invoke("MuzzleDeActiveL", 0.2f);
            GetComponent<AudioSource>().PlayOneShot(shootSound);

            if (PRL.childCount!=0)
            {
                PRL.GetChild(0).GetChild(PRL.GetChild(0).childCount - 2).GetComponent<ZombieHitDetection>().HitZombie();
            }
        }
    }
    public void ShootUpLeft()
    {
        if (shootLimiter == true)
        {
            shootLimiter = false;
            Invoke("EnableShoot", 1.5f);
            muzzleLeft.gameObject.SetActive(true);
            Invoke("MuzzleDeActiveL", 0.2f);
            GetComponent<AudioSource>().PlayOneShot(shootSound);

            if (PFL.childCount != 0)
            {

                PFL.GetChild(0).GetChild(PFL.GetChild(0).childCount - 2).GetComponent<ZombieHitDetection>().HitZombie();
            }
        }
    }
}
