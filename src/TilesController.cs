/*
 * Holds one theme's tiles in order; ThemeController uses each tile's array position as its id
 * index.
 */
using UnityEngine;

public class TilesController : MonoBehaviour
{
    public GameObject[] allTiles;
}
