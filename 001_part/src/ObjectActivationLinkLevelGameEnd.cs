/*
 * At Start, if the static LoadLinkLevelGameEnd flag is true, this activates Kamat and Ngui and
 * then shows one pair of objects picked from the difficulty level that GameModel reports. If the
 * flag is false, it destroys Kamat and Ngui and shows nothing. Each pair is a scene object
 * together with its matching _NGUI object.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectActivationLinkLevelGameEnd : MonoBehaviour
{
	[NonSerialized]
	public static bool LoadLinkLevelGameEnd = true;

	public GameObject Kamat;

	public GameObject Ngui;

	public GameObject Difficulty3;

	public GameObject Difficulty4;

	public GameObject Difficulty5;

	public GameObject Difficulty6;

	public GameObject Comic_story_final;

	public GameObject Comic_story_Roation_end;

	public GameObject Difficulty3_NGUI;

	public GameObject Difficulty4_NGUI;

	public GameObject Difficulty5_NGUI;

	public GameObject Difficulty6_NGUI;

	public GameObject Comic_story_final_NGUI;

	public GameObject Comic_story_Roation_end_NGUI;

	public virtual void Start()
	{
		bool flag = true;
		if (LoadLinkLevelGameEnd == flag)
		{
			Kamat.SetActive(true);
			Ngui.SetActive(true);
			GetDifficultyIcon();
			return;
		}
		UnityEngine.Object.Destroy(Kamat);
		UnityEngine.Object.Destroy(Ngui);
	}

	public virtual void GetDifficultyIcon()
	{
		int difficultyLevel = GameModel.GetInstance().GetDifficultyLevel();
		switch (difficultyLevel)
		{
		// Level 2 shows the Comic_story_Roation_end pair, and no Difficulty2 pair exists. Any
		// level outside 2 to 6 reaches default and activates nothing.
		case 2:
			Comic_story_Roation_end_NGUI.SetActive(true);
			Comic_story_Roation_end.SetActive(true);
			return;
		case 3:
			Difficulty3_NGUI.SetActive(true);
			Difficulty3.SetActive(true);
			return;
		case 4:
			Difficulty4_NGUI.SetActive(true);
			Difficulty4.SetActive(true);
			return;
		case 5:
			Difficulty5_NGUI.SetActive(true);
			Difficulty5.SetActive(true);
			return;
		case 6:
			// At level 6 the choice depends on IsGamePassed. When the game is not passed, the
			// Difficulty6 pair is shown. When it is passed, the Comic_story_final pair is shown
			// instead.
			if (!GameModel.GetInstance().IsGamePassed())
			{
				Difficulty6.SetActive(true);
				Difficulty6_NGUI.SetActive(true);
				return;
			}
			Comic_story_final.SetActive(true);
			Comic_story_final_NGUI.SetActive(true);
			return;
		default:
			return;
		}
	}

	public virtual void Main()
	{
	}
}
