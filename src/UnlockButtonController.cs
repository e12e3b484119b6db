/*
 * Shows either a play button with an open door or an unlock button with a locked door, depending
 * on LockLevel. Start applies the choice once and Update applies it again every frame, so a change
 * to LockLevel appears on the next frame. A stored "UnlockAll" preference of "true" overrides
 * LockLevel and shows the open state.
 */
using UnityEngine;

/// <summary>
/// Unlock button controller.
/// </summary>
public class UnlockButtonController : MonoBehaviour
{
    #region "Button Info"
    [Header("Button")]
    [Space(1)]
     public GameObject PlayButton;
     public GameObject UnlockButton;
    #endregion

    #region "Door Info"
    [Header("Door")]
    [Space(1)]
     public GameObject UnlockDoor;
     public GameObject LockDoor;
    #endregion

    #region "===== Unity Custom Method ===== "
    void Start()
    {
        if (LockLevel == true)
        {
            PlayButton.SetActive(false);
            UnlockButton.SetActive(true);
            UnlockDoor.SetActive(false);
            LockDoor.SetActive(true);
        }
        else
        {
            PlayButton.SetActive(true);
            UnlockButton.SetActive(false);
            UnlockDoor.SetActive(true);
            LockDoor.SetActive(false);
        }
    }

    void Update()
    {
        // A missing key reads as "false"; only the exact text "true" unlocks. The preference is
        // read on every frame.
        if (PlayerPrefs.GetString("UnlockAll", "false") == "true")
        {
            PlayButton.SetActive(true);
            UnlockButton.SetActive(false);
            UnlockDoor.SetActive(true);
            LockDoor.SetActive(false);
            return;
        }

        if (LockLevel == true)
        {
            PlayButton.SetActive(false);
            UnlockButton.SetActive(true);
            UnlockDoor.SetActive(false);
            LockDoor.SetActive(true);
        }
        else
        {
            PlayButton.SetActive(true);
            UnlockButton.SetActive(false);
            UnlockDoor.SetActive(true);
            LockDoor.SetActive(false);
        }
    }
    #endregion

    #region "===== Global Variable ===== "
    
    /// <summary>
    /// Condition to lock this level or not
    /// = true : Require player to do something
    /// = false : Player can start play this level
    /// </summary>
    [Space(0)]
    [Header("Lock Level State")]
    public bool LockLevel = true;

    #endregion
}
