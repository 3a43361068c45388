/*
 * Runs the language selection page: tick marks are hidden by zero scale and the chosen one is
 * shown at full scale, and choosing a language stores its index in LanguageHandler and refreshes
 * the text.
 */
using UnityEngine;

public class MultiLangugaePageOpen : MonoBehaviour {

    public GameObject[] allTickMarks;

	void OnEnable () {
        OffAllTickMarks();
        // allTickMarks must be ordered by language index, since the stored index picks the tick.
        allTickMarks[(LanguageHandler.currentLanguageIndex)].transform.localScale=Vector3.one;
	}

    public void SelectBtn_Click(int index)
    {
            OffAllTickMarks();
            allTickMarks[index].transform.localScale = Vector3.one;
            LanguageHandler.currentLanguageIndex = index;
            // Runs after the index is set, so the refresh uses the new language.
            LanguageHandler.UpdateLanguageText();

         if (AnalyticsHandler_CaltaVo.Instance)
                    AnalyticsHandler_CaltaVo.Instance.SetReachedPage("ChangeLangugagePage_Select_Button");

    }

    void OffAllTickMarks()
    {
        for (int i = 0; i < allTickMarks.Length; i++)
        {
            allTickMarks[i].transform.localScale = Vector3.zero;
        }
    }

    public void CloseClick()
    {
        
        MyGameConstants.ChangeLangugagePage.SetActive(false);
        MyGameConstants.MenuPage.SetActive(true);

        if (AnalyticsHandler_CaltaVo.Instance)
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage("ChangeLangugagePage_Close_Button");
    }

}
