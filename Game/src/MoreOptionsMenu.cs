/*
 * Slides this object with iTween between its starting position and startPosition +
 * directionToMove, turning mainButton 180 degrees on each toggle. The moving flag blocks new
 * toggles until iTween's onComplete calls Finish by name.
 */
using UnityEngine;
using System.Collections;

public class MoreOptionsMenu : MonoBehaviour
{
    public Transform mainButton;
    public Vector3 directionToMove;

    private bool isOpened = false;
    private bool moving = false;

    private Hashtable hash;
    private Vector3 startPosition;

    void Awake()
    {
        Global.moreOptionsMenu = this;
    }

	void Start ()
    {
        startPosition = transform.position;
        hash = new Hashtable();
        hash.Add("time", 0.2f);
        hash.Add("easetype", "easeoutbounce");
        hash.Add("onComplete", "Finish");
    }

    public void Toggle()
    {
        if (moving)
            return;

        // Set before the tween starts; if Finish is never called, the menu stays locked.
        moving = true;

        if (hash.ContainsKey("position"))
            hash.Remove("position");

        if (isOpened)
        {
            Close();
            mainButton.Rotate(new Vector3(0, 0, 180));
        }
        else
        {
            Open();
            mainButton.Rotate(new Vector3(0, 0, 180));
        }
        // isOpened flips when the tween starts, not when it ends.
        isOpened = !isOpened;
    }

    private void Open()
    {
        hash.Add("position", startPosition + directionToMove);
        Move();
    }

    private void Close()
    {
        hash.Add("position", startPosition);
        Move();
    }

    private void Move()
    {
        iTween.MoveTo(gameObject, hash);
    }

    private void Finish()
    {
        moving = false;
    }
}
