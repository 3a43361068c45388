/*
 * Runs the end of a versus race when a Player-tagged object reaches the treasure box. The trigger
 * records the winner from GamePlayManagerScript.playerChance and disables its own collider, so it
 * fires only once. A chain of Invoke calls then times the rest: after 1.25 s the winner celebrates
 * and the box starts shaking; 3 s later the shake stops, any winnings are paid and the lid opens;
 * and 5 s after the celebration the lid closes and the results page is shown.
 */
using UnityEngine;

public class TreasurBoxEffectScript : MonoBehaviour
{
    public GameObject treasureBox, treasureBoxDoor;
    Vector3 animRotation = new Vector3(10, 10, 10);

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            MyGameConstants.VersusModePage.SetActive(false);
            GamePlayManagerScript.Instance.reachedTreasureBox = true;
            this.gameObject.GetComponent<BoxCollider>().enabled = false;
            if (GamePlayManagerScript.Instance.playerChance)
            {
                MyGameConstants.playerWon = true;
            }
            else
            {
                MyGameConstants.playerWon = false;
            }
            // Later steps are timed from TreasureBoxState, so they land 4.25 s and 6.25 s after
            // the trigger.
            Invoke("TreasureBoxState", 1.25f);
        }
    }

    void TreasureBoxState()
    {
        AudioManager.Instance.gamePlayAudioSource.Stop();
        if (MyGameConstants.playerWon)
        {
            GamePlayManagerScript.Instance.playerChar.GetComponent<PlayerController>().CallCelebrationsAnim();
            // Each character's sound is chosen by its index into characterAudioSource.
            AudioManager.Instance.characterAudioSource[MyGameConstants.currentPlayerIndex].Play();
        }
        else
        {
            GamePlayManagerScript.Instance.opponentPlayChar.GetComponent<PlayerController>().CallCelebrationsAnim();
            AudioManager.Instance.characterAudioSource[MyGameConstants.currentOpponentIndex].Play();
        }
        GamePlayManagerScript.Instance.gameStatus = GameStatus.TreasureBoxCollection;
        // The shake loops until TreasureBoxAnim stops it; with its 1 s delay, the box shakes for
        // about 2 s.
        iTween.ShakeRotation(treasureBox, iTween.Hash("x", 5, "y", 5, "z", 5, "time", 2.5f, "delay", 1f, "looptype", iTween.LoopType.loop));
        Invoke("TreasureBoxAnim", 3f);
        Invoke("ShowVersusResultsPage", 5f);
    }

    void TreasureBoxAnim()
    {
        iTween.Stop(treasureBox);
        if (MyGameConstants.playerWon)
        {
            // A win pays twice the bet, e.g. a bet of 50 adds 100 gold.
            MyGameConstants.AddGold((MyGameConstants.versusModeBetAmount * 2), true);
        }
        AudioManager.Instance.treasureBoxAudioSource.Play();
        iTween.RotateTo(treasureBoxDoor, iTween.Hash("X", -45, "time", 0.75, "easetype", iTween.EaseType.easeOutBack));
    }

    void ShowVersusResultsPage()
    {
        GamePlayManagerScript.Instance.reachedTreasureBox = false;
        GamePlayManagerScript.Instance.canMoveOpponent = false;
        // Returns the lid to X 0, so the box is closed again.
        iTween.RotateTo(treasureBoxDoor, iTween.Hash("X", 0));
        UIManager.Instance.ShowVersusModeResultsPage();
    }
}
