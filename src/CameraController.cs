/*
 * Drives an orbit camera rig: this object is the pivot, whose rotation follows one-finger drags,
 * and myCamera is its child, whose local position sets how far it sits from the pivot. Start seeds
 * the shared yaw and pitch in MyGameConstants and applies them. Each Update reads the state in
 * GamePlayManagerScript. During treasure collection, or a pre-fail of one of the trapping types,
 * it moves the pivot onto the relevant object and eases the camera in close. Only during GamePlay
 * does it ease the camera back out and accept drags.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public GameObject myCamera;
    public float myCameraDistance;

    Vector3 myCameraPos;
    float xAngTemp;
    float yAngTemp;

    //camera transition
    Vector3 myCameraCagePos = new Vector3(0, 1f, -4.5f);

    // Use this for initialization
    void Start()
    {
        // Gameplay offset behind the pivot; myCameraCagePos is the fixed close-up offset used
        // while the player is trapped or the treasure box is shown.
        myCameraPos = new Vector3(0, 1, -myCameraDistance);
        MyGameConstants.startPos = new Vector3(0, 0, 0);
        MyGameConstants.endPos = new Vector3(0, 0, 0);
        MyGameConstants.xAngle = 60;
        MyGameConstants.yAngle = 25;
        transform.rotation = Quaternion.Euler(MyGameConstants.yAngle, MyGameConstants.xAngle, 0);

    }

    void Update()
    {

        if (GamePlayManagerScript.Instance.gameStatus == GameStatus.PreLevelFail)
        {
            if (GamePlayManagerScript.Instance.failType == FailType.Cage || GamePlayManagerScript.Instance.failType == FailType.Trap || GamePlayManagerScript.Instance.failType == FailType.WoodenCage || GamePlayManagerScript.Instance.failType == FailType.StickyGlue)
            {
                if (MyGameConstants.inVersusMode)
                {
                    // In versus mode, playerChance picks which of the two players the close-up
                    // centres on.
                    if (!GamePlayManagerScript.Instance.playerChance)
                    {
                        transform.position = GamePlayManagerScript.Instance.opponentPlayer.transform.position;
                    }
                    else
                    {
                        transform.position = GamePlayManagerScript.Instance.currentPlayer.transform.position;
                    }
                }
                else
                {
                    transform.position = GamePlayManagerScript.Instance.currentPlayer.transform.position;
                }
                // A Lerp factor of 0.1 per frame closes a tenth of the remaining gap, so from z =
                // -10 toward -4.5 the first frame lands at -9.45 and the target is only
                // approached.
                myCamera.transform.localPosition = Vector3.Lerp(myCamera.transform.localPosition, myCameraCagePos, 0.1f);

            }
        }
        if(GamePlayManagerScript.Instance.gameStatus == GameStatus.TreasureBoxCollection)
        {
            transform.position = GamePlayManagerScript.Instance.treasureBox.transform.position;
            myCamera.transform.localPosition = Vector3.Lerp(myCamera.transform.localPosition, myCameraCagePos, 0.1f);
        }

        // Everything below, including the zoom back out and touch input, runs only in GamePlay.
        if (GamePlayManagerScript.Instance.gameStatus != GameStatus.GamePlay) { return; }
        if (GamePlayManagerScript.Instance.gameStatus == GameStatus.GamePlay)
        {
            if (myCamera.transform.localPosition.z != -myCameraDistance)
            {
                myCamera.transform.localPosition = Vector3.Lerp(myCamera.transform.localPosition, myCameraPos, 0.1f);
            }
        }


        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                MyGameConstants.startPos = Input.GetTouch(0).position;
                // The angles at touch start are kept so that each Moved frame is computed from the
                // start point instead of adding onto the last frame.
                xAngTemp = MyGameConstants.xAngle;
                yAngTemp = MyGameConstants.yAngle;
            }
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                MyGameConstants.endPos = Input.GetTouch(0).position;
                // A full-height drag is 90 degrees of pitch. With a start pitch of 25, dragging up
                // half the screen gives 25 - 45 = -20, which the clamp below raises to 10.
                MyGameConstants.yAngle = yAngTemp - (MyGameConstants.endPos.y - MyGameConstants.startPos.y) * 90 / Screen.height;
                // When the unclamped pitch falls between 90 and 270 degrees, the horizontal drag
                // direction is inverted.
                if (MyGameConstants.yAngle > 90 && MyGameConstants.yAngle < 270)
                {
                    // A full-width drag is 180 degrees of yaw, so a quarter-width drag turns the
                    // rig 45 degrees.
                    MyGameConstants.xAngle = xAngTemp - (MyGameConstants.endPos.x - MyGameConstants.startPos.x) * 180 / Screen.width;
                }
                else
                {
                    MyGameConstants.xAngle = xAngTemp + (MyGameConstants.endPos.x - MyGameConstants.startPos.x) * 180 / Screen.width;
                }

                // Only pitch is clamped, to 10..45; yaw is left to wrap freely.
                MyGameConstants.yAngle = Mathf.Clamp(MyGameConstants.yAngle, 10, 45);
                transform.rotation = Quaternion.Euler(MyGameConstants.yAngle, MyGameConstants.xAngle, 0);
            }
        }
    }
}
