/*
 * Shows whose turn it is in a UI Text, then a tutorial or story line, each time the shared static
 * Switch.Albertsturn changes; Update polls for this change every frame. Each turn advances a
 * counter that picks the next message. After the seventh turn no case matches, so the last message
 * stays on screen. Other scripts call interupt or endGame to show a message and then load scene
 * index 1 after five seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Helper_text : MonoBehaviour
{
    public Text text;
    private bool countingTurn;
    private string currentText;
    /// <summary>
    /// Counts turns shown so far; it picks which message UpdateText uses.
    /// </summary>
    private int textNumb;
    // Update is called once per frame
    void Update()
    {
        // countingTurn starts false while Albertsturn starts true, so the first frame already
        // announces Albert's turn.
        if(countingTurn != Switch.Albertsturn)
        {
            countingTurn = Switch.Albertsturn;
            StartCoroutine(newTurn());
        }
    }

    private void UpdateText()
    {
        textNumb++;

        switch(textNumb)
        {
            // The first two turns, one for each player, both show the controls.
            case 1:
            case 2:
            currentText = "Use the scroll wheel to ajust how much weight is in the counterweight. Click once to release the throwing arm, and again to release the sling.";
            break;

            case 3:
            currentText = "Always check to see how big the rock you are firing is. Bigger rocks require a heavier counterweight.";
            break;

            case 4:
            currentText = "Lighter rocks will over shoot if the counterweight is too heavy.";
            break;

            case 5:
            currentText = "Mr. Albert and Mr. Harding hate each other. So much that they invested in a massive stone wall so they wouldn't see each other." +
            "It didn't solve the problem. They were still neibors.";
            break;

            case 6:
            currentText = "So they made a deal. Who ever could deal the most property damage to the other man, could stay. The other had to sell his home to the other.";
            break;

            case 7:
            currentText = "First one to deal $1000 in property damage wins!";
            break;
        }
    }

    IEnumerator newTurn()
    {
        if(Switch.Albertsturn)
        {
            text.text = "It is Mr. Albert's turn.";
        }
        else
        {
            text.text = "It is Mr. Harding's turn.";
        }

        // The turn announcement stays for one second before the hint replaces it.
        yield return new WaitForSeconds(1f);
        UpdateText();
        text.text = currentText;
    }

    public void interupt(string message)
    {
        // Syncing the stored turn here means only a later flip can replace this message from
        // Update.
        countingTurn = Switch.Albertsturn;
        text.text = message;
        StartCoroutine(end());
    }

    public void endGame()
    {
        StartCoroutine(end());
        text.text = "That's game!";
    }

    IEnumerator end()
    {
        yield return new WaitForSeconds(5f);
        SceneManager.LoadScene(1);
    }
}
