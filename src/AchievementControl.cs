/*
 * Turns game events into achievement unlocks by sending named messages to the GameObject of the
 * one AchievementControl found in the scene. Every static helper goes through GetInstance and uses
 * SendMessage with DontRequireReceiver, so an event that no component on that object handles is
 * dropped silently. The coroutines grant tiered achievements one frame apart, and each tier also
 * grants every lower one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class AchievementControl:MonoBehaviour
{
	[System.NonSerialized]
	public static AchievementControl _instance;
	public virtual void CheckBossKill (int lvl, int diff)  {
				StartCoroutine(GetInstance().iCheckBossKill(lvl,diff));
			}
	/// <summary>
	/// Difficulty tiers add up: diff 0 grants only the base boss achievement, 1 adds the challenge
	/// one, and 2 or more adds hardcore too; a negative diff still grants the base one.
	/// </summary>
	public virtual IEnumerator iCheckBossKill (int lvl, int diff) {
		yield return null;
		GetAchievement("ACH_KILL_1_BOSS_EPIC");
		yield return null;
		if(diff>=1)
		{
			GetAchievement("ACH_KILL_1_BOSS_EPIC_CHALLENGE");
			yield return null;
			if (diff>=2)
				GetAchievement("ACH_KILL_1_BOSS_EPIC_HARDCORE");
		}
		
	}
	/// <summary>
	/// This is a static coroutine, so a caller must hand it to StartCoroutine or nothing is
	/// granted. With i=1 and isIronmode it grants standard, ironmode standard, challenge and
	/// ironmode challenge; a negative i grants nothing.
	/// </summary>
	public static IEnumerator WinGame (int i, bool isIronmode) {
		
		
		if(i>=0)	
		{
			GetAchievement("ACH_WIN_GAME_STANDARD");
			yield return null;
			if(isIronmode==true)
				GetAchievement("ACH_WIN_IRONMODE_STANDARD");
		}
		yield return null;
		if(i>=1)
		{
			GetAchievement("ACH_WIN_GAME_CHALLENGE");
			yield return null;
			if(isIronmode==true)
				GetAchievement("ACH_WIN_IRONMODE_CHALLENGE");
		}
		yield return null;
		if(i>=2)
		{
			GetAchievement("ACH_WIN_GAME_HARDCORE");
			yield return null;
			if(isIronmode==true)
				GetAchievement("ACH_WIN_IRONMODE_HARDCORE");
		}
	}
	public static void AddMissionWin ()  {
		GetInstance().gameObject.SendMessage("ACH_AddMissionWin",SendMessageOptions.DontRequireReceiver);
			}
	public static void AddCredits (  int i  )  {
		GetInstance().gameObject.SendMessage("ACH_AddCredits",i,SendMessageOptions.DontRequireReceiver);
			}
	public static void AddLore ()  {
		GetInstance().gameObject.SendMessage("ACH_AddLore",SendMessageOptions.DontRequireReceiver);
			}
	public static void AddDossier ()  {
		GetInstance().gameObject.SendMessage("ACH_AddDossier",SendMessageOptions.DontRequireReceiver);
			}
	public static void AddBossKill ()  {
		GetInstance().gameObject.SendMessage("ACH_AddBossKill",SendMessageOptions.DontRequireReceiver);
			}
	public static void GetAchievement (  string ach  )  {
		GetInstance().gameObject.SendMessage("GetAchievement",ach,SendMessageOptions.DontRequireReceiver);
			}
	public static void StoleHighValueItem ()  {
		GetInstance().gameObject.SendMessage("ACH_StoleHighValueItem",SendMessageOptions.DontRequireReceiver);
			}
	public static void SetAlliedCount(int i)
	{
		GetInstance().gameObject.SendMessage("ACH_SetAlliedCount",i,SendMessageOptions.DontRequireReceiver);
	}
	public static void SetWantedCount(int i)
	{
		GetInstance().gameObject.SendMessage("ACH_SetWantedCount",i,SendMessageOptions.DontRequireReceiver);
	}
	public static void BoozeConsumed()
	{
		GetInstance().gameObject.SendMessage("ACH_BoozeConsumed",SendMessageOptions.DontRequireReceiver);
	}
	/// <summary>
	/// Caches the result of FindObjectOfType in the static field and searches again only while the
	/// field is null, for example after that object is destroyed. With no instance in the scene it
	/// returns null, and the helpers then throw when they read .gameObject.
	/// </summary>
	public static AchievementControl GetInstance ()  {
		
		if(_instance==null)
		{
			_instance=FindObjectOfType(typeof(AchievementControl)) as AchievementControl;
		}
		return _instance;
	}
}
