/*
 * Sets the shared statueState flag when the player enters this trigger.
 */
using UnityEngine;

public class StatueFreeColliderScript : MonoBehaviour
{
	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			MyGameConstants.statueState = true;
		}
	}
}
