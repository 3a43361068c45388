/*
 * Lets the player pick a versus-mode bet in steps of 500 from 500 to 2500, starting at 1000 on
 * each opening, and shows a reward of twice the bet. The plus and minus buttons are hidden at the
 * limits by scaling them to zero. Start sets up versus mode and then deducts the bet, but only
 * when gold covers it.
 */
using UnityEngine;
using UnityEngine.UI;

public class VersusModeEntryPopupScript : MonoBehaviour
{
	public Text betAmountText;
	public Text rewardAmountText;

	public Button plusBtn;
	public Button minusBtn;

	void OnEnable()
	{
		// The bet is a static shared value; each opening resets it to 1000 and shows both buttons.
		MyGameConstants.versusModeBetAmount = 1000;

		plusBtn.gameObject.transform.localScale = Vector3.one;
		minusBtn.gameObject.transform.localScale = Vector3.one;

		UpdateTexts();
	}

	public void PlusBtn_Click()
	{
		if (MyGameConstants.versusModeBetAmount < 2500) {
			MyGameConstants.versusModeBetAmount += 500;
			UpdateTexts ();
		}
		CheckButtonStatus ();
	}

	public void MinusBtn_Click()
	{
		if (MyGameConstants.versusModeBetAmount > 500) {
			MyGameConstants.versusModeBetAmount -= 500;
			UpdateTexts ();
		}
		CheckButtonStatus ();
	}

	public void StartBtn_Click()
	{
		if (MyGameConstants.GetTotalGold() >= MyGameConstants.versusModeBetAmount) {
			MyGameConstants.inVersusMode = true;

			GamePlayManagerScript.Instance.VersusModeSetUp ();

			MyGameConstants.SubtractGold (MyGameConstants.versusModeBetAmount);
		} else {
			UIManager.Instance.ShowCustomToastMessage ("Not Having Enough Gold !");
		}
	}

	public void CloseBtn_Click()
	{
		MyGameConstants.VersusModeEntryPage.SetActive (false);
		MyGameConstants.MenuPage.SetActive (true);
	}

	void UpdateTexts()
	{
		betAmountText.text = MyGameConstants.versusModeBetAmount.ToString ();
		// For example, a bet of 1500 shows a reward of 3000.
		rewardAmountText.text = (MyGameConstants.versusModeBetAmount * 2).ToString ();
	}

	void CheckButtonStatus()
	{
		if (MyGameConstants.versusModeBetAmount >= 2500) {
			plusBtn.gameObject.transform.localScale = Vector3.zero;
		} else {
			plusBtn.gameObject.transform.localScale = Vector3.one;
		}

		if (MyGameConstants.versusModeBetAmount <= 500) {
			minusBtn.gameObject.transform.localScale = Vector3.zero;
		} else {
			minusBtn.gameObject.transform.localScale = Vector3.one;
		}
	}
}
