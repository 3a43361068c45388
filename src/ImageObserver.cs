/*
 * Swaps the image's sprite to the one at the current language index and ignores the passed text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageObserver : Observer
{
    public Image targetImg;
    public Sprite[] sourceSprites;

    public override void OnLanguageChanged (string val)
    {
        targetImg.sprite = sourceSprites[LanguageHandler.currentLanguageIndex];
    }    
}
