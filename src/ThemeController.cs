/*
 * Decides which tiles of the active theme are safe gold (id 1) and which are bombs (id 2), then
 * shows or hides that layout as a hint. CreatingBombOrGold reads MyGameConstants.themeType and
 * currentThemeName, takes the matching theme object from GamePlayManagerScript, renames its tiles
 * by array position and fills the id array of the same type, so ids[k] always describes
 * allTiles[k]. The hint methods read those same pairs of arrays to switch each tile's MeshRenderer
 * on or off, so CreatingBombOrGold has to run for a theme before any hint for it. The hint tint
 * blinks through Invoke calls that schedule each other until OffHint cancels them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ThemeController : MonoBehaviour
{
    public ThemeType themeType;
    public GameObject themeEndPoint;
    public GameObject playerSpawnPoint;
    public GameObject charUnlockBasePoint;
    public GameObject statuePoint;
    public GameObject keySpawnPoint;
    public GameObject[] boosterPoints;
    /// <summary>
    /// Last point handed out by BoosterPoint; it keeps its value between reads, so callers can
    /// reuse the same point without drawing a new one.
    /// </summary>
    protected internal GameObject currentBoosterPoint;
    public GameObject[] allBricks;

    /// <summary>
    /// Tile objects of the theme last built for each type; index k here matches index k of the id
    /// array of the same type.
    /// </summary>
    private GameObject[] basicThemeAllTiles;
    private GameObject[] intermediateThemeAllTiles;
    private GameObject[] expertThemeAllTiles;
    private GameObject[] twoColumnThemeAllTiles;
    private GameObject[] twoColumnThemeEasyModeAllTiles;
    private GameObject[] versusThemeAllTiles;

    /// <summary>
    /// Per-tile ids: 0 until filled, then 1 for gold or 2 for bomb, the values returned by Gold()
    /// and Bomb().
    /// </summary>
    protected internal int[] basicThemeTilesId;
    protected internal int[] intermediateThemeTilesId;
    protected internal int[] expertThemeTilesId;
    protected internal int[] twoColumnThemeTilesId;
    protected internal int[] twoColumnThemeEasyModeTilesId;
    protected internal int[] versusThemeTilesId;

    public static ThemeController Instance;
    /// <summary>
    /// Bomb index chosen for each row (or each block of four in easy mode), kept as a record of the
    /// draw.
    /// </summary>
    int[] tempIntermediateTileValue;
    int[] tempExpertTileValue;
    int[] tempTwoColumnTileValue;
    int[] tempTwoColumnEasyModeTileValue;
    int[] tempVersusTileValue;

    int bombOrGoldValue;
    int goldValue, bombValue;
    /// <summary>
    /// Total reveal time summed by ShowGoldTilesOnPath and used to schedule the hide.
    /// </summary>
    float tempDelay;

    private void Awake()
    {
        // Static handle used by the other scripts; the last ThemeController to wake replaces any
        // earlier one.
        Instance = this;
    }

    void Start()
    {
        // Resets the shared theme type at start, so a build that runs before anything else sets
        // themeType produces the basic theme.
        MyGameConstants.themeType = ThemeType.BasicTheme;
    }

    public void CreatingBombOrGold()
    {
        if (MyGameConstants.themeType == ThemeType.BasicTheme)
        {
            // Making an array of all the bricks in a theme
            basicThemeAllTiles = GamePlayManagerScript.Instance.basicTheme.GetComponent<TilesController>().allTiles;

            // Setting the size of an array to the number of bricks in a theme
            basicThemeTilesId = new int[basicThemeAllTiles.Length];

            // Renaming all the bricks with their respective number
            RenamingAllTilesInATheme();

            // Setting the current number of columns in a theme
            MyGameConstants.currentColumnsInTheme = 3;

            // Making all the bricks in a theme Gold
            for (int j = 0; j < basicThemeTilesId.Length; j++)
            {
                // The basic theme gets no bombs: every tile is gold.
                basicThemeTilesId[j] = Gold();
            }
        }
        else if (MyGameConstants.themeType == ThemeType.IntermediateTheme)
        {
            // Must come before the tiles are fetched, because currentThemeIndex selects the theme
            // object; when no name matches, the index left from an earlier build is used.
            GetIntermediateThemeIndex();

            intermediateThemeAllTiles = GamePlayManagerScript.Instance.intermediateThemes[MyGameConstants.currentThemeIndex].GetComponent<TilesController>().allTiles;
            intermediateThemeTilesId = new int[intermediateThemeAllTiles.Length];
            // Renaming reads the tiles array that matches themeType, so that array has to be
            // assigned first.
            RenamingAllTilesInATheme();
            MyGameConstants.currentColumnsInTheme = 3;

            // One slot per full row; integer division drops a partial row, e.g. 14 tiles / 3 = 4
            // rows, so tiles 12 and 13 never get a bomb.
            tempIntermediateTileValue = new int[(intermediateThemeTilesId.Length / MyGameConstants.currentColumnsInTheme)];
            for (int i = 0; i < tempIntermediateTileValue.Length; i++)
            {
                // The int overload of Random.Range excludes the upper bound, so each row gets
                // exactly one bomb among its own three tiles: row 2 picks 6, 7 or 8.
                tempIntermediateTileValue[i] = Random.Range(MyGameConstants.currentColumnsInTheme * i, MyGameConstants.currentColumnsInTheme * (i + 1));
                intermediateThemeTilesId[tempIntermediateTileValue[i]] = Bomb();
            }

            for (int j = 0; j < intermediateThemeTilesId.Length; j++)
            {
                // Every tile not already a bomb (still 0) becomes gold, so every id ends as 1 or
                // 2.
                if (intermediateThemeTilesId[j] != Bomb())
                {
                    intermediateThemeTilesId[j] = Gold();
                }
            }
        }
        else if (MyGameConstants.themeType == ThemeType.ExpertTheme)
        {
            GetExpertThemeIndex();

            expertThemeAllTiles = GamePlayManagerScript.Instance.expertThemes[MyGameConstants.currentThemeIndex].GetComponent<TilesController>().allTiles;
            expertThemeTilesId = new int[expertThemeAllTiles.Length];
            RenamingAllTilesInATheme();
            MyGameConstants.currentColumnsInTheme = 3;
            tempExpertTileValue = new int[(expertThemeTilesId.Length / MyGameConstants.currentColumnsInTheme)];
        }
        else if (MyGameConstants.themeType == ThemeType.TwoColumnTheme)
        {
            // Always takes the first entry of twoColumnThemes; no lookup by name is made for this
            // type.
            twoColumnThemeAllTiles = GamePlayManagerScript.Instance.twoColumnThemes[0].GetComponent<TilesController>().allTiles;
            twoColumnThemeTilesId = new int[twoColumnThemeAllTiles.Length];
            RenamingAllTilesInATheme();
            MyGameConstants.currentColumnsInTheme = 2;

            // Two tiles per row here, so row i picks tile 2i or 2i+1.
            tempTwoColumnTileValue = new int[(twoColumnThemeAllTiles.Length / MyGameConstants.currentColumnsInTheme)];
            for (int i = 0; i < tempTwoColumnTileValue.Length; i++)
            {
                tempTwoColumnTileValue[i] = Random.Range(MyGameConstants.currentColumnsInTheme * i, MyGameConstants.currentColumnsInTheme * (i + 1));
                twoColumnThemeTilesId[tempTwoColumnTileValue[i]] = Bomb();
            }

            for (int j = 0; j < twoColumnThemeTilesId.Length; j++)
            {
                if (twoColumnThemeTilesId[j] != Bomb())
                {
                    twoColumnThemeTilesId[j] = Gold();
                }
            }
        }
        else if (MyGameConstants.themeType == ThemeType.TwoColumnThemeEasyMode)
        {
            GetTwoColumnEasyModeThemeIndex();

            twoColumnThemeEasyModeAllTiles = GamePlayManagerScript.Instance.twoColumnEasyModeThemes[MyGameConstants.currentThemeIndex].GetComponent<TilesController>().allTiles;
            twoColumnThemeEasyModeTilesId = new int[twoColumnThemeEasyModeAllTiles.Length];
            RenamingAllTilesInATheme();
            MyGameConstants.currentColumnsInTheme = 2;

            // Easy mode places one bomb per block of four tiles (two rows of two), which halves
            // the bombs: 16 tiles give 4, and block 1 picks from tiles 4 to 7.
            tempTwoColumnEasyModeTileValue = new int[twoColumnThemeEasyModeAllTiles.Length / (MyGameConstants.currentColumnsInTheme * 2)];
            for (int i = 0; i < tempTwoColumnEasyModeTileValue.Length; i++)
            {
                tempTwoColumnEasyModeTileValue[i] = Random.Range(MyGameConstants.currentColumnsInTheme * 2 * i, MyGameConstants.currentColumnsInTheme * 2 * (i + 1));
                twoColumnThemeEasyModeTilesId[tempTwoColumnEasyModeTileValue[i]] = Bomb();
            }

            for (int j = 0; j < twoColumnThemeEasyModeTilesId.Length; j++)
            {
                if (twoColumnThemeEasyModeTilesId[j] != Bomb())
                {
                    twoColumnThemeEasyModeTilesId[j] = Gold();
                }
            }
        }
        else if (MyGameConstants.themeType == ThemeType.VersusTheme)
        {
            GetVersusThemeIndex();

            // Uses the same layout as the intermediate branch, with one bomb in each row of three.
            versusThemeAllTiles = GamePlayManagerScript.Instance.allversusThemes[MyGameConstants.currentThemeIndex].GetComponent<TilesController>().allTiles;
            versusThemeTilesId = new int[versusThemeAllTiles.Length];
            RenamingAllTilesInATheme();
            MyGameConstants.currentColumnsInTheme = 3;

            tempVersusTileValue = new int[versusThemeTilesId.Length / MyGameConstants.currentColumnsInTheme];

            for (int i = 0; i < tempVersusTileValue.Length; i++)
            {
                tempVersusTileValue[i] = Random.Range(MyGameConstants.currentColumnsInTheme * i, MyGameConstants.currentColumnsInTheme * (i + 1));
                versusThemeTilesId[tempVersusTileValue[i]] = Bomb();
            }

            for (int i = 0; i < versusThemeTilesId.Length; i++)
            {
                if (versusThemeTilesId[i] != Bomb())
                {
                    versusThemeTilesId[i] = Gold();
                }
            }
        }
    }

    /// <summary>
    /// Returns 0 or 1 with equal chance, since the upper bound is excluded, and also stores the
    /// result in bombOrGoldValue.
    /// </summary>
    public int BombOrGold()
    {
        bombOrGoldValue = Random.Range(0, 2);
        return bombOrGoldValue;
    }

    /// <summary>
    /// Gold id, always 1; the hint loops compare against this call, so changing it changes which
    /// tiles they reveal.
    /// </summary>
    public int Gold()
    {
        goldValue = 1;
        return goldValue;
    }

    /// <summary>
    /// Bomb id, always 2; it must differ from Gold() and from 0, the value of a tile that has not
    /// been filled yet.
    /// </summary>
    public int Bomb()
    {
        bombValue = 2;
        return bombValue;
    }

    /// <summary>
    /// Names each tile of the current theme after its array index, so a tile's name gives its slot
    /// in the id array.
    /// </summary>
    public void RenamingAllTilesInATheme()
    {
        if (MyGameConstants.themeType == ThemeType.BasicTheme)
        {
            // Renaming all the bricks in a basic theme
            for (int j = 0; j < basicThemeAllTiles.Length; j++)
            {
                basicThemeAllTiles[j].name = j.ToString();
            }
        }
        else if (MyGameConstants.themeType == ThemeType.IntermediateTheme)
        {
            // Renaming all the bricks in an intermediate theme
            for (int j = 0; j < intermediateThemeAllTiles.Length; j++)
            {
                intermediateThemeAllTiles[j].name = j.ToString();
            }
        }
        else if (MyGameConstants.themeType == ThemeType.ExpertTheme)
        {
            for (int j = 0; j < expertThemeAllTiles.Length; j++)
            {
                expertThemeAllTiles[j].name = j.ToString();
            }
        }
        else if (MyGameConstants.themeType == ThemeType.TwoColumnTheme)
        {
            // Renaming all the bricks in a two column theme
            for (int j = 0; j < twoColumnThemeAllTiles.Length; j++)
            {
                twoColumnThemeAllTiles[j].name = j.ToString();
            }
        }
        else if (MyGameConstants.themeType == ThemeType.TwoColumnThemeEasyMode)
        {
            // Renaming all the bricks in a two column easy mode theme
            for (int j = 0; j < twoColumnThemeEasyModeAllTiles.Length; j++)
            {
                twoColumnThemeEasyModeAllTiles[j].name = j.ToString();
            }
        }
        else if (MyGameConstants.themeType == ThemeType.VersusTheme)
        {
            // Renaming all the bricks in a vs's theme
            for (int j = 0; j < versusThemeAllTiles.Length; j++)
            {
                versusThemeAllTiles[j].name = j.ToString();
            }
        }
    }

    /// <summary>
    /// Maps a currentThemeName of the form IntermediateTheme_&lt;i&gt; to index i; when nothing
    /// matches, currentThemeIndex keeps its previous value.
    /// </summary>
    void GetIntermediateThemeIndex()
    {
        for (int i = 0; i < GamePlayManagerScript.Instance.intermediateThemes.Length; i++)
        {
            if (MyGameConstants.currentThemeName == "IntermediateTheme_" + i)
            {
                MyGameConstants.currentThemeIndex = i;
            }
        }
    }

    /// <summary>
    /// Same lookup, for names of the form TwoColumnEasyMode_&lt;i&gt;.
    /// </summary>
    void GetTwoColumnEasyModeThemeIndex()
    {
        for (int i = 0; i < GamePlayManagerScript.Instance.twoColumnEasyModeThemes.Length; i++)
        {
            if (MyGameConstants.currentThemeName == "TwoColumnEasyMode_" + i)
            {
                MyGameConstants.currentThemeIndex = i;
            }
        }
    }

    /// <summary>
    /// Same lookup, for names of the form ExpertTheme_&lt;i&gt;.
    /// </summary>
    void GetExpertThemeIndex()
    {
        for (int i = 0; i < GamePlayManagerScript.Instance.expertThemes.Length; i++)
        {
            if (MyGameConstants.currentThemeName == "ExpertTheme_" + i)
            {
                MyGameConstants.currentThemeIndex = i;
            }
        }
    }

    void GetTwoColumnThemeIndex()
    {
        for (int i = 0; i < GamePlayManagerScript.Instance.twoColumnThemes.Length; i++)
        {
            if (MyGameConstants.currentThemeName == "TwoColumnEasyMode_" + i)
            {
                MyGameConstants.currentThemeIndex = i;
            }
        }
    }

    /// <summary>
    /// Same lookup, for names of the form VersusTheme_&lt;i&gt;.
    /// </summary>
    void GetVersusThemeIndex()
    {
        for (int i = 0; i < GamePlayManagerScript.Instance.allversusThemes.Length; i++)
        {
            if (MyGameConstants.currentThemeName == "VersusTheme_" + i)
            {
                MyGameConstants.currentThemeIndex = i;
            }
        }
    }

    /// <summary>
    /// Coroutine that reveals gold tiles one at a time. It waits delay seconds after every tile,
    /// gold or bomb, so the pace stays even along the path; only the intermediate and easy
    /// two-column themes are handled.
    /// </summary>
    public IEnumerator ShowGoldTilesOnPath(float delay)
    {
        // Holds the tint at hintColor_2 for the whole reveal, with none of the blinking used by
        // ShowGoldTilesForHint.
        UIManager.Instance.hintMaterial.SetColor("_TintColor", UIManager.Instance.hintColor_2);
        AudioManager.Instance.keyAudioSource.Play();
        tempDelay = 0f;
        if (MyGameConstants.themeType == ThemeType.IntermediateTheme)
        {
            for (int i = 0; i < intermediateThemeTilesId.Length; i++)
            {
                if (intermediateThemeTilesId[i] == Gold())
                {
                    intermediateThemeAllTiles[i].GetComponent<MeshRenderer>().enabled = true;
                }
                tempDelay += delay;
                yield return new WaitForSeconds(delay);
            }
        }
        else if (MyGameConstants.themeType == ThemeType.TwoColumnThemeEasyMode)
        {
            for (int i = 0; i < twoColumnThemeEasyModeTilesId.Length; i++)
            {
                if (twoColumnThemeEasyModeTilesId[i] == Gold())
                {
                    twoColumnThemeEasyModeAllTiles[i].GetComponent<MeshRenderer>().enabled = true;
                }
                tempDelay += delay;
                yield return new WaitForSeconds(delay);
            }
        }
        // Scheduled only after the loop ends, so tiles stay lit tempDelay + 1 s past the last
        // reveal: 12 tiles at 0.1 s take 1.2 s to appear, then stay 2.2 s more. For other theme
        // types tempDelay is 0 and the call comes after 1 s.
        Invoke("OffPathGoldTilesHint", tempDelay + 1f);
    }

    /// <summary>
    /// Hides every tile of the theme, gold or bomb, which undoes either reveal.
    /// </summary>
    void OffPathGoldTilesHint()
    {
        if (MyGameConstants.themeType == ThemeType.IntermediateTheme)
        {
            for (int i = 0; i < intermediateThemeTilesId.Length; i++)
            {
                intermediateThemeAllTiles[i].GetComponent<MeshRenderer>().enabled = false;
            }
        }
        else if (MyGameConstants.themeType == ThemeType.TwoColumnThemeEasyMode)
        {
            for (int i = 0; i < twoColumnThemeEasyModeTilesId.Length; i++)
            {
                twoColumnThemeEasyModeAllTiles[i].GetComponent<MeshRenderer>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Reveals all gold tiles at once, starts the tint blink and schedules OffHint after 5 s;
    /// unlike the path reveal, this also covers the versus theme.
    /// </summary>
    public void ShowGoldTilesForHint()
    {
        if(MyGameConstants.themeType == ThemeType.IntermediateTheme)
        {
            for (int i = 0; i < intermediateThemeTilesId.Length; i++)
            {
                if (intermediateThemeTilesId[i] == Gold())
                {
                    intermediateThemeAllTiles[i].GetComponent<MeshRenderer>().enabled = true;
                }
            }
        }
        else if (MyGameConstants.themeType == ThemeType.TwoColumnThemeEasyMode)
        {
            for (int i = 0; i < twoColumnThemeEasyModeTilesId.Length; i++)
            {
                if (twoColumnThemeEasyModeTilesId[i] == Gold())
                {
                    twoColumnThemeEasyModeAllTiles[i].GetComponent<MeshRenderer>().enabled = true;
                }
            }
        }
        else if (MyGameConstants.themeType == ThemeType.VersusTheme)
        {
            for (int i = 0; i < versusThemeTilesId.Length; i++)
            {
                if (versusThemeTilesId[i] == Gold())
                {
                    versusThemeAllTiles[i].GetComponent<MeshRenderer>().enabled = true;
                }
            }
        }

        // Starts a loop in which ChangeHintMaterialColor1 and 2 schedule each other every 0.25 s;
        // it runs until OffHint cancels it.
        ChangeHintMaterialColor1();
        Invoke("OffHint", 5f);
    }

    public void OffHint()
    {
        // Both are cancelled because either one may be the pending call at this moment.
        CancelInvoke("ChangeHintMaterialColor1");
        CancelInvoke("ChangeHintMaterialColor2");
        // Leaves the tint at hintColor_2, the same color the path reveal uses.
        UIManager.Instance.hintMaterial.SetColor("_TintColor", UIManager.Instance.hintColor_2);
        if (MyGameConstants.themeType == ThemeType.IntermediateTheme)
        {
            for (int i = 0; i < intermediateThemeTilesId.Length; i++)
            {
                intermediateThemeAllTiles[i].GetComponent<MeshRenderer>().enabled = false;
            }
        }
        else if (MyGameConstants.themeType == ThemeType.TwoColumnThemeEasyMode)
        {
            for (int i = 0; i < twoColumnThemeEasyModeTilesId.Length; i++)
            {
                twoColumnThemeEasyModeAllTiles[i].GetComponent<MeshRenderer>().enabled = false;
            }
        }
        else if (MyGameConstants.themeType == ThemeType.VersusTheme)
        {
            for (int i = 0; i < versusThemeTilesId.Length; i++)
            {
                versusThemeAllTiles[i].GetComponent<MeshRenderer>().enabled = false;
            }
        }
    }

    /// <summary>
    /// One half of the blink: switches to hintColor_1 and queues the other half, which gives a 0.5
    /// s cycle.
    /// </summary>
    void ChangeHintMaterialColor1()
    {
        UIManager.Instance.hintMaterial.SetColor("_TintColor", UIManager.Instance.hintColor_1);
        Invoke("ChangeHintMaterialColor2", 0.25f);
    }

    void ChangeHintMaterialColor2()
    {
        UIManager.Instance.hintMaterial.SetColor("_TintColor", UIManager.Instance.hintColor_2);
        Invoke("ChangeHintMaterialColor1", 0.25f);
    }

    /// <summary>
    /// Each read draws a new random booster point (the index is always in range, since the upper
    /// bound is excluded) and records it in currentBoosterPoint. An empty boosterPoints array makes
    /// the indexing throw.
    /// </summary>
    public GameObject BoosterPoint
    {
        get
        {
            currentBoosterPoint = boosterPoints[Random.Range(0, boosterPoints.Length)];
            return currentBoosterPoint;
        }
    }
}
