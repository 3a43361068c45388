/*
 * Copies each language-change value straight into the assigned Unity UI Text.
 */
using Localization;
using UnityEngine.UI;

public class UITextObserver : Observer
{
	public Text textHolder;

	public override void OnLanguageChanged(string value)
	{
		textHolder.text = value;
	}
}
