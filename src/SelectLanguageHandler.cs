/*
 * Syncs a dropdown with the current language and applies a choice by passing the visible caption
 * text, not the index, to LanguageHandler.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectLanguageHandler : MonoBehaviour
{
    public Dropdown dropDownListMultiLanguage;
    
    void Awake()
    {
        dropDownListMultiLanguage.value = LanguageHandler.currentLanguageIndex;
    }

    public void SelectLanguage()
    {
        LanguageHandler.Instance.SetLanguageIndex(dropDownListMultiLanguage.captionText.text); 
    }

}
