/*
 * Keeps the level endless by leapfrogging the two halves of the current theme's world. When the
 * player enters this trigger, the other half is placed exactly one world length further along x
 * than this trigger's half. With worldOrder First, set 2 is moved ahead of set 1; with Second, set
 * 1 is moved ahead of set 2. Only x changes, so y and z are copied from the anchor half. The
 * length for each theme must match the real span of its sets, or gaps or overlaps appear at the
 * seam.
 */
using UnityEngine;

public class WorldSetSpawner : MonoBehaviour
{
    /// <summary>
    /// Set per trigger; it picks which half is the anchor and which half gets moved.
    /// </summary>
    public WorldOrder worldOrder;

    Vector3 tempPos;

    float worldLength;

    void OnTriggerEnter(Collider other)
    {
        // Only a collider tagged "Player" moves anything. If the current theme matches none of the
        // three branches, nothing moves.
        if (other.gameObject.tag == "Player")
        {

            if (UIManager.Instance.currentTheme == AllThemes.TempleTheme)
            {
                // For example, with set 1 at x = 0, set 2 moves to x = 152.65.
                worldLength = 152.65f;
                if (worldOrder == WorldOrder.First)
                {
                    tempPos = UIManager.Instance.themeTempleSet_1.transform.position;
                    tempPos.x += worldLength;
                    UIManager.Instance.themeTempleSet_2.transform.position = tempPos;
                }
                else if (worldOrder == WorldOrder.Second)
                {
                    tempPos = UIManager.Instance.themeTempleSet_2.transform.position;
                    tempPos.x += worldLength;
                    UIManager.Instance.themeTempleSet_1.transform.position = tempPos;
                }
            }
            else if (UIManager.Instance.currentTheme == AllThemes.WaterFallTheme)
            {
                worldLength = 195f;
                if (worldOrder == WorldOrder.First)
                {
                    tempPos = UIManager.Instance.themeWaterFallSet_1.transform.position;
                    tempPos.x += worldLength;
                    UIManager.Instance.themeWaterFallSet_2.transform.position = tempPos;
                }
                else if (worldOrder == WorldOrder.Second)
                {
                    tempPos = UIManager.Instance.themeWaterFallSet_2.transform.position;
                    tempPos.x += worldLength;
                    UIManager.Instance.themeWaterFallSet_1.transform.position = tempPos;
                }
            }
            else if (UIManager.Instance.currentTheme == AllThemes.ForestTheme)
            {
                worldLength = 205f;
                if (worldOrder == WorldOrder.First)
                {
                    tempPos = UIManager.Instance.themeForestSet_1.transform.position;
                    tempPos.x += worldLength;
                    UIManager.Instance.themeForestSet_2.transform.position = tempPos;
                }
                else if (worldOrder == WorldOrder.Second)
                {
                    tempPos = UIManager.Instance.themeForestSet_2.transform.position;
                    tempPos.x += worldLength;
                    UIManager.Instance.themeForestSet_1.transform.position = tempPos;
                }
            }
        }
    }
}
