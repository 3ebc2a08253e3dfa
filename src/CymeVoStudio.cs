/*
 * Asset holding per-level time values and objective strings; GameManager reads levelObjectives by
 * level index.
 */
using UnityEngine;

[CreateAssetMenuAttribute]
public class CymeVoStudio : ScriptableObject
{
    public static CymeVoStudio instance;
    public int[] levelTimes;
    public string[] levelObjectives;
}
