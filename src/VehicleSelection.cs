/*
 * Runs a vehicle-pick screen where the children of cars are shown one at a time and the arrow
 * buttons step through them, keeping selectedCar equal to the visible child's index. Ownership and
 * money are stored in PlayerPrefs under "car0" to "car2" and "TotalEarning". G0 either starts the
 * level for an owned car, showing the loading overlay and waiting 2 seconds, or opens the buy or
 * no-money dialog. BuyYes then deducts the price and marks the car owned. Update redraws the
 * balance every frame and treats Escape as Back.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class VehicleSelection : MonoBehaviour {

	public Text youHave;

	public Text price;

	public Transform left;
	public Transform right;
	public Transform cars;

	public Transform buyDailog;
	public Transform noMoneyDailog;

	public Transform lockImage;

	public Transform loading;

	public Transform freeCashDailog;

	public Button buyButton;

	private int selectedCar;

	void Start () {
		// The first car is marked owned on every start, so it can always be driven.
		PlayerPrefs.SetInt("car0",1);
	}

	void Update () {
		youHave.text="$"+PlayerPrefs.GetInt("TotalEarning").ToString();
		if (Input.GetKey(KeyCode.Escape)) {
				BackButton ();
			}
	}

	public void BackButton (){
		loading.gameObject.SetActive (true);
		StartCoroutine(LoadMain());
	}

	public void rightButton (){
		// Child 2 counts as the last car; while it is visible this button does nothing.
		if (cars.GetChild (2).gameObject.activeInHierarchy) {

		} else {
			left.GetComponent<Button> ().interactable = true;

			// Finds the one visible child, hides it and shows the next; e.g. if child 1 is
			// visible, child 2 is shown, selectedCar becomes 2 and the right arrow is disabled.
			for (int i = 0; i < cars.childCount; i++) {
				if (cars.GetChild (i).gameObject.activeInHierarchy) {
					cars.GetChild (i).gameObject.SetActive (false);
					cars.GetChild (i + 1).gameObject.SetActive (true);
					selectedCar = i + 1;
					if (selectedCar == 2) {
						right.GetComponent<Button> ().interactable = false;
					} 
					break;
				}
			}
		}
	}

	public void LeftButton (){
		if (cars.GetChild (0).gameObject.activeInHierarchy) {

		} else {
			right.GetComponent<Button> ().interactable = true;

			for (int i = 0; i < cars.childCount; i++) {
				if (cars.GetChild (i).gameObject.activeInHierarchy) {
					cars.GetChild (i).gameObject.SetActive (false);
					cars.GetChild (i - 1).gameObject.SetActive (true);
					selectedCar = i - 1;
						if (selectedCar == 0) {
							left.GetComponent<Button> ().interactable = false;
					} 
					break;
				}
			}
		}
	}

	public void G0 (){
		// Owned cars store the same index under both "selectedcar" and "Vehicle" before the scene
		// loads.
		if (PlayerPrefs.GetInt ("car" + selectedCar.ToString()) == 1) {
			PlayerPrefs.SetInt ("selectedcar", selectedCar);
			PlayerPrefs.SetInt ("Vehicle", selectedCar);
			loading.gameObject.SetActive (true);
			StartCoroutine(LoadLevel());
		}else if (selectedCar == 1) {
			// Car 1 costs 5000 and car 2 costs 10000; with a balance of 7000, car 1 opens
			// buyDailog and car 2 opens noMoneyDailog.
			if (PlayerPrefs.GetInt ("car" + selectedCar.ToString()) == 0 && PlayerPrefs.GetInt ("TotalEarning") >= 5000) {
				buyDailog.gameObject.SetActive (true);
			} else {
				noMoneyDailog.gameObject.SetActive (true);
			}
		}else if (selectedCar == 2) {
			if (PlayerPrefs.GetInt ("car" + selectedCar.ToString()) == 0 && PlayerPrefs.GetInt ("TotalEarning") >= 10000) {
				buyDailog.gameObject.SetActive (true);
			} else {
				noMoneyDailog.gameObject.SetActive (true);
			}
		}
	}

	public void freeCash(){
		freeCashDailog.gameObject.SetActive (true);
	}

	public void freeCashWatchNow(){
		freeCashDailog.gameObject.SetActive (false);
		if (Application.platform == RuntimePlatform.Android) {
		}
		// Each call adds 1000 to the stored balance.
		PlayerPrefs.SetInt ("TotalEarning", PlayerPrefs.GetInt ("TotalEarning") + 1000);
	}

	public void freeCashCross(){
		freeCashDailog.gameObject.SetActive (false);
	}

	/// <summary>
	/// Repeats the price checks of G0 without the owned-car branch.
	/// </summary>
	public void BuyDailog(){
		if (selectedCar == 1) {
			if (PlayerPrefs.GetInt ("car" + selectedCar.ToString()) == 0 && PlayerPrefs.GetInt ("TotalEarning") >= 5000) {
				buyDailog.gameObject.SetActive (true);
			} else {
				noMoneyDailog.gameObject.SetActive (true);
			}
		}else if (selectedCar == 2) {
			if (PlayerPrefs.GetInt ("car" + selectedCar.ToString()) == 0 && PlayerPrefs.GetInt ("TotalEarning") >= 10000) {
				buyDailog.gameObject.SetActive (true);
			} else {
				noMoneyDailog.gameObject.SetActive (true);
			}
		}
	}



	public void BuyYes (){
		if (selectedCar == 1) {
			// No balance check is made here, so this relies on the dialog having been opened by G0
			// or BuyDailog; e.g. buying car 2 with 12000 leaves 2000.
			PlayerPrefs.SetInt ("TotalEarning", PlayerPrefs.GetInt ("TotalEarning") - 5000);
			PlayerPrefs.SetInt ("car1", 1);
		} else if (selectedCar == 2) {
			PlayerPrefs.SetInt ("TotalEarning", PlayerPrefs.GetInt ("TotalEarning") - 10000);
			PlayerPrefs.SetInt ("car2", 1);
		}
		lockImage.gameObject.SetActive (false);
		buyDailog.gameObject.SetActive (false);
		youHave.text="$"+PlayerPrefs.GetInt("TotalEarning").ToString();
		price.text = "Owned";

		buyButton.interactable = false;
	}

	public void BuyNo (){
		buyDailog.gameObject.SetActive (false);
		noMoneyDailog.gameObject.SetActive (false);
	}

	/// <summary>
	/// These four handlers disable the opposite arrow, and PULeft and PURight turn it back on.
	/// </summary>
	public void PDLeft(){
		right.GetComponent<Button> ().interactable = false;
	}

	public void PULeft(){
		right.GetComponent<Button> ().interactable = true;
	}

	public void PDRight(){
		left.GetComponent<Button> ().interactable = false;
	}

	public void PURight(){
		left.GetComponent<Button> ().interactable = true;
	}

	/// <summary>
	/// The 2-second wait keeps the loading overlay visible before the scene changes.
	/// </summary>
	IEnumerator LoadLevel (){
		yield return new WaitForSeconds (2f);
		Application.LoadLevel ("Level1");
	}

	IEnumerator LoadMain (){
		yield return new WaitForSeconds (2f);
		Application.LoadLevel ("Main");
	}

}
