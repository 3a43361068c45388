/*
 * Plays character animations on the attached legacy Animation component and chains them with
 * Invoke. CallIdleAnim reschedules itself after each clip, so action animations cancel any pending
 * idle call first and then schedule idle or the next chained clip. Die and hanging clips cancel
 * every pending call, schedule nothing and hold until another call.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    Animation animPlayer;

    public AnimationClip[] idleClips, celebrationClips,dieClip,jumpClip,reviveClip,lookBackClip,laughingClip,hangingClip;
    [Header("                ")]
    public AnimationClip[] flyingStartClip,flyingClip,flyingEndClip;
    /// <summary>
    /// temp keeps the chosen clip index so that the Invoke delay uses the same clip's length.
    /// </summary>
    int temp = 0,tempDieValue,tempReviveClipValue;

    void Awake()
    {
        animPlayer = gameObject.GetComponent<Animation>();
    }

    /// <summary>
    /// The clip must be present on the Animation component under its name, because both the speed
    /// setting and Play look it up by clip.name.
    /// </summary>
    public void CallAnimations(AnimationClip clip, bool loopAnim, float aniSpeed = 1f)
    {
        if (loopAnim)
            animPlayer.wrapMode = WrapMode.Loop;
        else
        animPlayer.wrapMode = WrapMode.Once;

        animPlayer[clip.name].speed = aniSpeed;
        animPlayer.Play(clip.name);
    }

    public void CallIdleAnim()
    {
        // Random.Range with ints excludes the upper bound, so every idle clip can be picked; a
        // fresh one is chosen on each cycle.
        temp = Random.Range(0, idleClips.Length);
        CallAnimations(idleClips[temp], true, 1f);
        Invoke("CallIdleAnim", idleClips[temp].length);
    }

    public void CallJumpAnim()
    {
        if (IsInvoking("CallIdleAnim"))
            CancelInvoke("CallIdleAnim");

        CallAnimations(jumpClip[0], false, 1f);
        Invoke("CallIdleAnim", jumpClip[0].length);
    }

    public void CallDieAnim()
    {
        CancelInvoke();

        tempDieValue = Random.Range(0, dieClip.Length); 
        CallAnimations(dieClip[tempDieValue], false, 1f);
    }

    public void CallCelebrationsAnim()
    {
        if (IsInvoking("CallIdleAnim"))
            CancelInvoke("CallIdleAnim");

        temp = Random.Range(0, celebrationClips.Length);
        CallAnimations(celebrationClips[temp], false, 1f);

        // UnityEngine.Object converts to false when unassigned; in that case the look-back step is
        // skipped and idle follows the celebration directly.
        if (lookBackClip[0])
            Invoke("CallLookBackAnim", celebrationClips[temp].length);
        else
            Invoke("CallIdleAnim", celebrationClips[temp].length);
    }

    public void CallReviveAnim()
    {
        tempReviveClipValue = Random.Range(0, reviveClip.Length);
        // At speed 1.5 the clip ends sooner than its length, but idle is still scheduled after the
        // full length: a 3 s clip finishes at 2 s and idle starts at 3 s.
        CallAnimations(reviveClip[tempReviveClipValue], false, 1.5f);
        Invoke("CallIdleAnim", reviveClip[tempReviveClipValue].length);
    }

    public void CallLookBackAnim()
    {
        CallAnimations(lookBackClip[0], false, 1f);
        Invoke("CallIdleAnim", lookBackClip[0].length);
    }

     public void CallFlyingStartAnim()
    {
        if (IsInvoking("CallIdleAnim"))
            CancelInvoke("CallIdleAnim");

            // Player index 10 uses the second entry of each flying array; all others use the
            // first.
            if ((MyGameConstants.currentPlayerIndex) == 10)
            {
                CallAnimations(flyingStartClip[1], false, 1f);
                Invoke("CallFlyingAnim", flyingStartClip[1].length);
            }
            else
            {
                CallAnimations(flyingStartClip[0], false, 1f);
                Invoke("CallFlyingAnim", flyingStartClip[0].length);
            }
    }

     public void CallFlyingAnim()
     {
         if ((MyGameConstants.currentPlayerIndex) == 10)
         CallAnimations(flyingClip[1], true, 1f);
         else
        CallAnimations(flyingClip[0], true, 1f);
        // The flying loop runs a fixed 0.75 s before the end clip, whatever the clip's length.
        Invoke("CallFlyingEndAnim", 0.75f);
    }

    public void CallFlyingEndAnim()
    {
         if ((MyGameConstants.currentPlayerIndex) == 10)
            {
                CallAnimations(flyingEndClip[1], false, 1f);
                Invoke("CallIdleAnim", flyingEndClip[1].length);
            }
            else
            {
                CallAnimations(flyingEndClip[0], false, 1f);
                Invoke("CallIdleAnim", flyingEndClip[0].length);
            }
    }

     public void CallLaughingAnimation()
     {
         if (IsInvoking("CallIdleAnim"))
                     CancelInvoke("CallIdleAnim");
         // Index 10 uses laughingClip[1], index 12 uses laughingClip[2], and all others use
         // laughingClip[0].
         if((MyGameConstants.currentPlayerIndex) == 10)
         {
                   CallAnimations(laughingClip[1], false, 1f);
                    Invoke("CallIdleAnim", laughingClip[1].length);
         }
        else if((MyGameConstants.currentPlayerIndex) == 12)
        {
                   CallAnimations(laughingClip[2], false, 1f);
                    Invoke("CallIdleAnim", laughingClip[2].length);
        }
         else
         {
            CallAnimations(laughingClip[0], false, 1f);
                     Invoke("CallIdleAnim", laughingClip[0].length);
         }
     }
    
     public void CallHangingAnimation()
     {
        CancelInvoke();
        int temp = Random.Range(0, hangingClip.Length);
        CallAnimations(hangingClip[temp], true, 1f);
     }
}
