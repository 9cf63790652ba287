/*
 * Adds each hit's dollar damage to a running total, shows it as "$" plus the amount, and ends the
 * game through Helper_text once the total reaches 1000.
 */
using UnityEngine;
using UnityEngine.UI;

public class HouseHealth : MonoBehaviour
{
    public Text text;
    private int money;
    public Helper_text helper;

    public void TakeDamage(int dollars)
    {
        money += dollars;
        text.text = "$" + money.ToString();

        if(money >= 1000)
        {
            helper.endGame();
        }
    }
}
