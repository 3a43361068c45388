/*
 * Starts the assigned clip looping at aniSpeed on this object's Animation component as soon as the
 * object wakes; the clip has to be registered on that component under its own name so the state
 * lookup in CallAni finds it.
 */
using UnityEngine;

public class ThemeFlagControllerScript : MonoBehaviour
{
    Animation myAni;
    public AnimationClip aniclip;
    public float aniSpeed;

    void Awake()
    {
        myAni = this.gameObject.GetComponent<Animation>();
        CallAni(aniclip, aniSpeed, true);
    }

    void CallAni(AnimationClip clip, float aniSpeed = 1f, bool loopAni = true)
    {
        if (loopAni)
        {
            myAni.wrapMode = WrapMode.Loop;
        }
        else
        {
            myAni.wrapMode = WrapMode.Once;
        }
        myAni[clip.name].speed = aniSpeed;
        myAni.Play(clip.name);
    }
}
