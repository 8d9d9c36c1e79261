/*
 * Asset holding per-level time limits and objective texts, indexed by level.
 */
using UnityEngine;


[CreateAssetMenu]
public class ZenviNia : ScriptableObject {

	public static ZenviNia instance;

	public int[] levelTimes;
	public string[] levelObjectives;

}
