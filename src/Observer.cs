/*
 * Base class for language-aware components. Each registers with LanguageHandler while enabled,
 * refreshes itself on enable unless a scene is loading, and receives the text for its key.
 */
using UnityEngine;

public abstract class Observer : MonoBehaviour
{
    public string key;
    
    public abstract void OnLanguageChanged (string value);

    private void OnEnable ()
    {
        LanguageHandler.observers.Add (this);

        if(!LanguageHandler.isSceneLoading)
        {
            OnLanguageChanged (LanguageHandler.GetCurrentLanguageText(key));
        }
    }

    private void OnDisable ()
    {
        LanguageHandler.observers.Remove (this);
    }
    
}
