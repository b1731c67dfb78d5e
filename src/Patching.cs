/*
 * Moves the patch forward by addValue along z each time an object tagged MainCamera enters this
 * trigger.
 */
using UnityEngine;

public class Patching : MonoBehaviour
{
    public Transform patch=null;
    public float addValue = 0;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    void OnTriggerEnter(Collider other)
    {

      
            // With the patch at z 100 and addValue 50, the patch moves to z 150.
            if (other.transform.CompareTag("MainCamera"))
            {
            patch.transform.position = new Vector3(patch.transform.position.x, patch.transform.position.y, patch.transform.position.z + addValue);
            }

      
    }


}
