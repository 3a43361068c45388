/*
 * Flashes a booster tile by swapping its material tint between two colors every quarter second,
 * and on contact with the player marks the booster collected and hides the tile.
 */
using UnityEngine;

public class BoosterEffectScript : MonoBehaviour {

	public Material boosterTileMaterial;

	private Color boosterColor_1 = new Color(0,191/255f,27/255f,0.15f);
	private Color boosterColor_2 = new Color(0,191/255f,27/255f,0.3f);

	void OnEnable()
	{
		// Starts a two-method Invoke chain: each method sets its color and schedules the other, so
		// one full flash takes 0.5 s.
		BoosterTileMaterialColor1();
	}

	void BoosterTileMaterialColor1 () 
	{
		boosterTileMaterial.SetColor("_TintColor",boosterColor_1);
		Invoke("BoosterTileMaterialColor2",0.25f);
	}

	void BoosterTileMaterialColor2()
	{
		boosterTileMaterial.SetColor("_TintColor",boosterColor_2);
		Invoke("BoosterTileMaterialColor1",0.25f);
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			MyGameConstants.collectedBooster = true;

			// Both cancels are needed because whichever method ran last has its partner still
			// pending.
			CancelInvoke("BoosterTileMaterialColor1");
			CancelInvoke("BoosterTileMaterialColor2");

			gameObject.SetActive(false);
		}

	}
}
