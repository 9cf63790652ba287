/*
 * Controls the sling and counterweight of one trebuchet. The counterweight stays massless until
 * switchOn gives it a mass equal to the rocks count from SetMass, which lets the arm swing. While
 * it swings, a click disables the rope joint and the bag collider so the rock leaves the sling.
 * reset restores the arm, pouch and joint, then spawns a random rock for the next shot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class pouch : MonoBehaviour
{
    public Transform spawnPoint;
    public int rocks;
    public Rigidbody2D CounterWeight;
    public GameObject Arm;
    public SpringJoint2D rope;
    public PolygonCollider2D bag;
    private bool swinging;
    public Vector2 startPos;
    public Rigidbody2D rb;
    public bool Alberts;
    
    public GameObject rockPrefab;
    public List<GameObject> rockPrefabs;

    // Start is called before the first frame update
    void Start()
    {
        // With no mass the counterweight cannot pull the arm down before firing.
        CounterWeight.mass = 0f;
        startPos = new Vector2(transform.position.x, transform.position.y);
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetMouseButtonDown(0))
        {
            // Only the side whose sequence has switched on reacts, since swinging is false
            // elsewhere.
            if(swinging)
            {
            rope.enabled = false;
            bag.enabled = false;
            Debug.Log("Release!");
            }
        }   
    }

    public void switchOn()
    {
        swinging = true;
        // Example: a slider value of 50 gives a counterweight mass of 50.
        CounterWeight.mass = rocks;
        CounterWeight.AddForce(Vector2.down);
    }

    public void reset()
    {
        Debug.Log("Reset");
        swinging = false;
        CounterWeight.mass = 0;
        Arm.GetComponent<Rigidbody2D>().angularVelocity = 0;

        // Albert's arm returns to 46 degrees, the other side's to -46.
        if(Alberts)
        {
            Arm.GetComponent<Rigidbody2D>().SetRotation(46);
        }
        else
        {
            Arm.GetComponent<Rigidbody2D>().SetRotation(-46);
        }
        
        CounterWeight.AddForce(Vector2.up);
        transform.position = startPos;
        transform.rotation = Quaternion.identity;
        rope.enabled = true;
        bag.enabled = true;
        rb.velocity = Vector2.zero;

        // The integer form of Random.Range excludes its upper bound, so any prefab in the list can
        // be picked; an empty list would throw here.
        Instantiate(rockPrefabs[Random.Range(0, rockPrefabs.Count)], spawnPoint.position, spawnPoint.rotation);
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(.01f);
    }

    public void SetRocks(int _rocks)
    {
        rocks = _rocks;
    }
}
