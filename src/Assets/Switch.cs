/*
 * Runs one side's throw. Each frame it checks whether the static Albertsturn matches this side. On
 * a click over any 2D collider it starts the firing sequence. The sequence starts the arm
 * animation, tells the pouch to weight the counterweight, later resets the pouch, and passes the
 * turn to the other side. SetMass and Helper_text poll the same static flag to follow turns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Switch : MonoBehaviour
{
    public int rocks;
    public Rigidbody2D CounterWeight;
    public Camera cam;
    public pouch pouch;
    public Animator animator;
    private bool swinging;
    public bool Alberts;

    /// <summary>
    /// Shared by every instance; Albert's side moves first.
    /// </summary>
    public static bool Albertsturn = true;

    private bool yourTurn;

    void Update()
    {
        // The two pairs of checks together set yourTurn true only when this side's Alberts value
        // equals Albertsturn.
        if(Alberts == true && Albertsturn == true)
        {
            yourTurn = true;
        }
        else if(Alberts == true && Albertsturn == false)
        {
            yourTurn = false;
        }
        if(Alberts == false && Albertsturn == false)
        {
            yourTurn = true;
        }
        else if(Alberts == false && Albertsturn == true)
        {
            yourTurn = false;
        }
        if(yourTurn == true)
        {
            if(Input.GetMouseButtonDown(0))
            {
                if(swinging == false)
                {
                    Vector3 worldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    // A ray with zero direction only tests colliders under the cursor point.
                    RaycastHit2D hit = Physics2D.Raycast(new Vector2(worldPoint.x, worldPoint.y), Vector2.zero);
                    
                    if(hit.collider != null)
                    {
                        StartCoroutine(wait());
                        animator.SetBool("Fire", true);
                        // swinging blocks more clicks on this side until the sequence ends, about
                        // 4.2 seconds later.
                        swinging = true;
                        Debug.Log("Fire!");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Timeline: after 0.2 s the pouch is switched on, after 3.2 s it is reset, and after 4.2 s the
    /// flag clears and the turn passes.
    /// </summary>
    IEnumerator wait()
    {   
        yield return new WaitForSeconds(0.2f);
        pouch.switchOn();

        yield return new WaitForSeconds(3f);
        pouch.reset();

        yield return new WaitForSeconds(1f);
        swinging = false;
        animator.SetBool("Fire", false);
        if(Alberts == true)
        {
            Albertsturn = false;
        }
        else
        {
            Albertsturn = true;
        }
    }
}
