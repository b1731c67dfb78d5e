/*
 * Handles a zombie's damage and death through its trigger. A "hurdle" contact costs 20 health, and
 * a "playerCollider" contact kills the zombie outright. After a hit, further hits are ignored for
 * 0.5 seconds. On death it copies the newZombie template, plays the fall animation, adds 100 to
 * GameEarning, and after 5 seconds activates the copy and destroys the dead zombie's root.
 */
using UnityEngine;
using System.Collections;

public class ZombieHitDetection : MonoBehaviour {

	public float zombieHealth;

	public AudioClip hitSound;
	public AudioClip hitSoundHurdle;

	public Transform bloodEffect;

	public Transform newZombie;
	private Transform tempNewZombie;

	/// <summary>
	/// Starting health, kept so the health bar can scale by the remaining fraction.
	/// </summary>
	private float totalZombieHealth;
	private bool spawnOnce=true;

	bool hitDetect = true;

	void Start () {
		totalZombieHealth = zombieHealth;
		tempNewZombie=null;
	}

	void Update () {
		
	}

	void OnTriggerEnter (Collider other){
		if (other.transform.CompareTag ("hurdle")) {
			HitZombie ();
		} else if (!other.transform.CompareTag ("ground")) {
			if (other.gameObject.CompareTag ("playerCollider")) {
				DeathZombie ();
			}
		}
	}

	public void HitZombie (){
		if (hitDetect) {
			hitDetect = false;
			Invoke ("detectReset", 0.5f);
			zombieHealth -= 20f;
			// The bar is the parent's last child, two levels down; x scale is health over total,
			// clamped to 0 through 0.9, e.g. 60 of 100 gives 0.6.
			transform.parent.GetChild (transform.parent.childCount - 1).GetChild (0).GetChild (0).transform.localScale = new Vector3 (Mathf.Clamp (zombieHealth / totalZombieHealth, 0, 0.9f), 0.68f, 0);
			transform.parent.GetComponent<AudioSource> ().PlayOneShot (hitSoundHurdle);

			Instantiate (bloodEffect, transform.position, transform.rotation);
			if (zombieHealth <= 0) {
				DeathZombie ();
			} 
		}
	}

	void detectReset (){
		hitDetect = true;
	}

	public void DeathZombie(){
		// Death runs once; later triggers during the fall are ignored.
		if (spawnOnce) {
			spawnOnce = false;
			tempNewZombie = Instantiate (newZombie, newZombie.position, newZombie.rotation);
			// The copy gets the same template, so it can spawn a successor in turn.
			tempNewZombie.GetChild (2).GetComponent<ZombieHitDetection> ().newZombie = newZombie;
			tempNewZombie.parent = newZombie.parent;
			tempNewZombie.name = transform.parent.name;

			GetComponent<BoxCollider> ().enabled = false;

			transform.parent.GetComponent<Animation> ().Play ("fallBack");
			transform.parent.GetComponent<AudioSource> ().Stop ();
			transform.parent.GetComponent<AudioSource> ().PlayOneShot (hitSound);
			Instantiate (bloodEffect, transform.position, transform.rotation);

			transform.parent.GetChild (1).gameObject.SetActive (false);
			transform.parent.GetChild (3).gameObject.SetActive (false);
			transform.parent.GetComponent<JumpingZombies> ().IconDisable ();
			transform.parent.parent = null;

			StartCoroutine(SpawnNew());

			PlayerPrefs.SetInt("GameEarning",PlayerPrefs.GetInt("GameEarning")+100);
		}
	}

	IEnumerator SpawnNew (){
		yield return new WaitForSeconds (5f);
		tempNewZombie.gameObject.SetActive (true);
		Destroy (transform.parent.gameObject);
	}
}
