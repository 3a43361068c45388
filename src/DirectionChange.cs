/*
 * Turns the player when the player enters this trigger volume. The selectTurnings value set in the
 * Inspector picks one of four directions. That choice is written to GamePlayManagerScript's
 * movingPath, and currentPlayer's rotation is snapped to the matching stored look angle.
 */
using UnityEngine;

public class DirectionChange : MonoBehaviour
{
    [Header("Direction Change Controller")]
    public SelectTurning selectTurnings;

    /// <summary>
    /// Every instance sets this in Awake, so it holds whichever DirectionChange ran Awake last.
    /// </summary>
    public static DirectionChange Instance;

    void Awake()
    {
        Instance = this;
    }

    void OnTriggerEnter(Collider other)
    {
        // Only colliders tagged "Player" trigger a turn; anything else passes through.
        if (other.gameObject.tag == "Player")
        {
            if (selectTurnings == SelectTurning.TurnFront)
            {
                GamePlayManagerScript.Instance.movingPath = MovingPath.MoveForward;
                // The rotation is set outright rather than blended, so the turn happens in a
                // single frame.
                GamePlayManagerScript.Instance.currentPlayer.transform.eulerAngles = GamePlayManagerScript.Instance.frontLook;
            }
            else if (selectTurnings == SelectTurning.TurnLeft)
            {
                GamePlayManagerScript.Instance.movingPath = MovingPath.MoveLeft;
                GamePlayManagerScript.Instance.currentPlayer.transform.eulerAngles = GamePlayManagerScript.Instance.leftLook;
            }
            else if (selectTurnings == SelectTurning.TurnRight)
            {
                GamePlayManagerScript.Instance.movingPath = MovingPath.MoveRight;
                GamePlayManagerScript.Instance.currentPlayer.transform.eulerAngles = GamePlayManagerScript.Instance.righttLook;
            }
            else if (selectTurnings == SelectTurning.TurnBack)
            {
                GamePlayManagerScript.Instance.movingPath = MovingPath.MoveBack;
                GamePlayManagerScript.Instance.currentPlayer.transform.eulerAngles = GamePlayManagerScript.Instance.backLook;
            }

        }

    }
}
