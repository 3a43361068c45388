/*
 * Moves a glow object round a square in local space and blinks it at the start of each vertical
 * leg. Each MoveTo sets an absolute coordinate and names the next step as its oncomplete, so the
 * four steps chain without end: x to value, y to -value, x to -value, y to value, each taking
 * moveTime. A value of 10 gives a square 20 units wide.
 */
using UnityEngine;

public class UIButtonGlowAnimationScript : MonoBehaviour
{
    public float value;
    public float moveTime;
    private void OnEnable()
    {
        // Enabling the object restarts the loop from its first step.
        MoveRight();
    }

    void MoveRight()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash("x", value, "time", moveTime, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "MoveDown", "oncompletetarget", this.gameObject));
    }

    void MoveDown()
    {
        OffEffect();
        iTween.MoveTo(this.gameObject, iTween.Hash("y", -value, "time", moveTime, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "MoveLeft", "oncompletetarget", this.gameObject));
    }

    void MoveLeft()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash("x", -value, "time", moveTime, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "MoveUp", "oncompletetarget", this.gameObject));
    }

    void MoveUp()
    {
        OffEffect();
        iTween.MoveTo(this.gameObject, iTween.Hash("y", value, "time", moveTime, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "MoveRight", "oncompletetarget", this.gameObject));
    }

    void OffEffect()
    {
        // Calls AlphaScript.AlphFade passing 0 here and, 0.25 s later in OnEffect, passing 0.75.
        AlphaScript.AlphFade(this.gameObject, 0f, 0.2f, 0f, iTween.EaseType.linear, true);
        Invoke("OnEffect", 0.25f);
    }

    void OnEffect()
    {
        AlphaScript.AlphFade(this.gameObject, 0.75f, 0.2f, 0f, iTween.EaseType.linear, true);
    }
}
