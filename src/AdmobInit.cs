/*
 * Initializes the Admob plugin with two identifier strings when this object wakes.
 */
using UnityEngine;
using admob;

public class AdmobInit : MonoBehaviour {
  
    void Awake()
    {
        Admob.Instance().initAdmob("ca-app-pub-0000000000000000/0000000000", "ca-app-pub-0000000000000000/1111111111");
    }

  
}
