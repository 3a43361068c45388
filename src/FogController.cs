/*
 * Gives a level one of several preset colour moods. Each theme method picks a random index and
 * parses a fog colour and an ambient light colour from hex strings in paired arrays. It then
 * writes them to RenderSettings. Only one of the three theme methods is meant to be called for a
 * level.
 */
using UnityEngine;

public class FogController : MonoBehaviour
{
    [Header("Temple Theme")]
    [Header("Fog - Hex Color Codes")]
    public string[] allColorHexCodes;
    [Header("Light - Hex Color Codes")]
    public string[] allLightColorHexCodes;
    [Header("---------------------------")]

    [Header("Water Fall Theme")]
    [Header("Fog - Hex Color Codes")]
    public string[] allColorHexCodesWaterFall;
    [Header("Light - Hex Color Codes")]
    public string[] allLightColorHexCodesWaterFall;
    [Header("---------------------------")]

    [Header("Forest Theme")]
    [Header("Fog - Hex Color Codes")]
    public string[] allColorHexCodesForest;
    [Header("Light - Hex Color Codes")]
    public string[] allLightColorHexCodesForest;

    Color newFogColor;
    Color newAmbientColor;
    /// <summary>
    /// Index is shared between the fog and light arrays of a theme, so light entry n always goes
    /// with fog entry n.
    /// </summary>
    int colorIndex;

    public static FogController Instance;

    void Awake()
    {
        Instance = this;
    }

    public void ChangingFogAndAmbienColorTempleTheme()
    {
        // The integer Random.Range excludes the maximum, so the index is 0..Length-1. An empty fog
        // array gives 0 and the lookup below throws.
        colorIndex = Random.Range(0, allColorHexCodes.Length);
        // Set the supplied color code to the new color
        ColorUtility.TryParseHtmlString(allColorHexCodes[colorIndex], out newFogColor);
        RenderSettings.fogColor = newFogColor;
        // The light array is read with the fog array's index, so it must be at least as long as
        // the fog array.
        ColorUtility.TryParseHtmlString(allLightColorHexCodes[colorIndex], out newAmbientColor);
        RenderSettings.ambientLight = newAmbientColor;
    }

    public void ChangingFogAndAmbienColorWaterFallTheme()
    {
        // Same pairing as the temple theme, using the waterfall arrays.
        colorIndex = Random.Range(0, allColorHexCodesWaterFall.Length);
        // Set the supplied color code to the new color
        ColorUtility.TryParseHtmlString(allColorHexCodesWaterFall[colorIndex], out newFogColor);
        RenderSettings.fogColor = newFogColor;
        ColorUtility.TryParseHtmlString(allLightColorHexCodesWaterFall[colorIndex], out newAmbientColor);
        RenderSettings.ambientLight = newAmbientColor;
    }

    public void ChangingFogAndAmbienColorForestTheme()
    {
        // Same pairing as the temple theme, using the forest arrays.
        colorIndex = Random.Range(0, allColorHexCodesForest.Length);
        // Set the supplied color code to the new color
        ColorUtility.TryParseHtmlString(allColorHexCodesForest[colorIndex], out newFogColor);
        RenderSettings.fogColor = newFogColor;
        ColorUtility.TryParseHtmlString(allLightColorHexCodesForest[colorIndex], out newAmbientColor);
        RenderSettings.ambientLight = newAmbientColor;
    }

}
