/*
 * Handles a thrown rock's collisions. Anything but the pouch schedules the rock's removal after
 * ten seconds. A Target hit spawns a two-second smash effect and charges the house damage. A
 * Player hit spawns the effect and ends the match through the Helper_text found by tag in Awake.
 */
using UnityEngine;

public class RockDie : MonoBehaviour
{
    public GameObject SmashEffect;
    private Helper_text helper;
    public int damage;
    
    void Awake()
    {
        helper = GameObject.FindGameObjectWithTag("Helper").GetComponent<Helper_text>();
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Contacts with the pouch are ignored, so a rock still loaded in the sling neither expires
        // nor scores.
        if(collision.gameObject.tag != "Pouch")
        {
            Destroy(gameObject, 10f);
            // Each new contact with a Target deals damage again, so a rock that bounces on a house
            // can score more than once.
            if(collision.gameObject.tag == "Target")
            {
                Destroy(Instantiate(SmashEffect, transform.position, transform.rotation), 2f);
                collision.gameObject.GetComponent<HouseHealth>().TakeDamage(damage);
            }
            if(collision.gameObject.tag == "Player")
            {
                Destroy(Instantiate(SmashEffect, transform.position, transform.rotation), 2f);
                helper.interupt("Congradulations. Your neighbor is dead now. " +
                "Whether you killed him or not, the police will look at the machines in your backyards and arrest you for murder. You both lose.");
            }
        }
    }
}
