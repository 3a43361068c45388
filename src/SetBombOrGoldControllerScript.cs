/*
 * When the player enters a theme's trigger, records that theme as current, asks ThemeController to
 * create bombs or gold, switches off the previous theme's tiles, and sets up the hint button for
 * the theme type.
 */
using UnityEngine;

public class SetBombOrGoldControllerScript : MonoBehaviour {

    void OnTriggerEnter (Collider other) {

		if(other.gameObject.tag=="Player"){

			MyGameConstants.currentThemeName=gameObject.transform.parent.name;
			// The trigger's parent must carry a ThemeController and, once it becomes the previous
			// theme, a TilesController.
			MyGameConstants.themeType=gameObject.transform.parent.GetComponent<ThemeController>().themeType;

            MyGameConstants.currentTheme=gameObject.transform.parent.gameObject;
		
			ThemeController.Instance.CreatingBombOrGold();

                        // The first theme is only recorded; re-entering the same theme changes
                        // nothing, and a different theme turns off every tile of the previous
                        // theme before taking its place.
                        if(MyGameConstants.currentBeforeTheme==null)
                        {
                           MyGameConstants.currentBeforeTheme=MyGameConstants.currentTheme;
                        }
                        else if(MyGameConstants.currentBeforeTheme!=MyGameConstants.currentTheme)
            {
                            for (int i = 0; i < MyGameConstants.currentBeforeTheme.GetComponent<TilesController>().allTiles.Length; i++) {
                                MyGameConstants.currentBeforeTheme.GetComponent<TilesController>().allTiles[i].SetActive(false);
                            }
                            MyGameConstants.currentBeforeTheme=MyGameConstants.currentTheme;
            }


			//================================================ Setting And validating the required texts to be shown
			if (MyGameConstants.themeType == ThemeType.BasicTheme) {
				
				// Basic themes keep the hint button visible at full scale but not interactable,
				// and hide its glow.
				UIManager.Instance.gamePlayHintBtn.interactable=false;	
				UIManager.Instance.gamePlayHintBtnImage.interactable=false;
                UIManager.Instance.gamePlayHintBtnGlow.gameObject.transform.localScale=Vector3.zero;
				UIManager.Instance.gamePlayHintBtn.transform.localScale=Vector3.one;

			} else {

			
				UIManager.Instance.gamePlayHintBtn.interactable=true;	
				UIManager.Instance.gamePlayHintBtnImage.interactable=true;
			    UIManager.Instance.gamePlayHintBtnGlow.gameObject.transform.localScale=Vector3.one;
					
			if(GamePlayManagerScript.Instance.gameStatus==GameStatus.GamePlay)
			{
				ThemeController.Instance.StartCoroutine(ThemeController.Instance.ShowGoldTilesOnPath(0.035f));
			}

			}


		}
       
	}
}
