/*
 * Turns held on-screen buttons into control values stored as PlayerPrefs floats: "Race" for
 * forward and reverse, then "steer", "Break" and "Boost". A pointer-down handler only sets a flag.
 * Update rewrites the matching value every frame while the flag is set. The pointer-up handler
 * clears the flag and resets the value to 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIController : MonoBehaviour {

    bool pointerUp = false, pointerDown = false, pointerLeft = false, pointerRight = false, pointerBreak = false, pointerBoost = false;

    /// <summary>
    /// Clears values left over from an earlier session, since PlayerPrefs persists between runs.
    /// </summary>
    void Start()
    {
        PlayerPrefs.SetFloat("Race", 0);
        PlayerPrefs.SetFloat("steer", 0);
        PlayerPrefs.SetFloat("Break", 0);
        PlayerPrefs.SetFloat("Boost", 0);
    }

    /// <summary>
    /// The order settles conflicts when several buttons are held: Down runs after Up and leaves
    /// Race at -1, Right runs after Left and leaves steer at 1, and Break runs last so it forces
    /// Race back to 0.
    /// </summary>
    void Update()
    {
        if (pointerUp == true)
        {
            Up();
        }

        if (pointerDown == true)
        {
            Down();
        }

        if (pointerLeft == true)
        {
            Left();
        }

        if (pointerRight == true)
        {
            Right();
        }

        if (pointerBreak == true)
        {
            Break();
        }

        if (pointerBoost == true)
        {
            Boost();
        }
    }

    public void Up()
    {
        PlayerPrefs.SetFloat("Race", 1);
    }

    public void Down()
    {
        PlayerPrefs.SetFloat("Race", -1);
    }
    public void Left()
    {
        PlayerPrefs.SetFloat("steer", -1);
    }
    public void Right()
    {
        PlayerPrefs.SetFloat("steer", 1);
    }
    public void Break()
    {
        PlayerPrefs.SetFloat("Race", 0);
        PlayerPrefs.SetFloat("Break", 1);
    }
    public void Boost()
    {
        PlayerPrefs.SetFloat("Boost", 1);
    }

    public void OnPointerDown_Up()
    {
        pointerUp = true;
    }

    /// <summary>
    /// Resets Race even while the Down button is still held; Update then sets it to -1 again on the
    /// next frame.
    /// </summary>
    public void OnPointerUp_Up()
    {
        PlayerPrefs.SetFloat("Race", 0);
        pointerUp = false;
    }

    public void OnPointerDown_Down()
    {
        pointerDown = true;
    }

    public void OnPointerUp_Down()
    {
        PlayerPrefs.SetFloat("Race", 0);
        pointerDown = false;
    }

    public void OnPointerDown_Left()
    {
        pointerLeft = true;
    }

    public void OnPointerUp_Left()
    {
        PlayerPrefs.SetFloat("steer", 0);
        pointerLeft = false;
    }

    public void OnPointerDown_Right()
    {
        pointerRight = true;
    }

    public void OnPointerUp_Right()
    {
        PlayerPrefs.SetFloat("steer", 0);
        pointerRight = false;
    }

    public void OnPointerDown_Break()
    {
        pointerBreak = true;
    }

    public void OnPointerUp_Break()
    {
        PlayerPrefs.SetFloat("Break", 0);
        pointerBreak = false;
    }

    public void OnPointerDown_Boost()
    {
        pointerBoost = true;
    }

    public void OnPointerUp_Boost()
    {
        PlayerPrefs.SetFloat("Boost", 0);
        pointerBoost = false;
    }
}
