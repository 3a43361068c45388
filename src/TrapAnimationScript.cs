/*
 * Plays a trap's spring each time it is enabled and, unless MyGameConstants.doNotKillPlayer is
 * set, sinks the character it catches. The trap rises into place, its two halves rotate in from z
 * 0 after 0.25 s, and from 0.65 s on the trap drops back to y -1.25 while the caught character
 * sinks to y -2.25.
 */
using UnityEngine;

public class TrapAnimationScript : MonoBehaviour
{
    public GameObject l_Trap, r_Trap;

    private void OnEnable()
    {
        // MoveFrom starts the object at y -1.25 and tweens it back to its placed position over
        // 0.35 s.
        iTween.MoveFrom(this.gameObject, iTween.Hash("Y", -1.25, "time", 0.35, "easetype", iTween.EaseType.easeInOutBack));
        iTween.RotateFrom(l_Trap, iTween.Hash("z", 0, "time", 0.35, "delay", 0.25, "easetype", iTween.EaseType.easeInOutBack));
        iTween.RotateFrom(r_Trap, iTween.Hash("z", 0, "time", 0.35, "delay", 0.25, "easetype", iTween.EaseType.easeInOutBack));
        // Starts at 0.65 s, just after the rotation tweens end (0.25 + 0.35 = 0.6 s).
        iTween.MoveTo(this.gameObject, iTween.Hash("y", -1.25, "time", 0.65, "delay", 0.65, "easetype", iTween.EaseType.easeInOutBack));
        if (MyGameConstants.doNotKillPlayer == false)
        {
            // In versus mode, playerChance false selects the opponent character; in every other
            // case, including play outside versus mode, the player character sinks.
            if (MyGameConstants.inVersusMode && GamePlayManagerScript.Instance.playerChance == false)
            {
                iTween.MoveTo(GamePlayManagerScript.Instance.opponentPlayChar, iTween.Hash("y", -2.25, "time", 0.65, "delay", 0.65, "easetype", iTween.EaseType.easeInOutBack));
            }
            else
            {
                iTween.MoveTo(GamePlayManagerScript.Instance.playerChar, iTween.Hash("y", -2.25, "time", 0.65, "delay", 0.65, "easetype", iTween.EaseType.easeInOutBack));
            }
        }
    }
}
