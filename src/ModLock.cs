/*
 * Hides three loading objects and unlocks level buttons from saved progress at start; levelName
 * then shows those objects and loads the named scene asynchronously, updating a slider each frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ModLock : MonoBehaviour
{
	public Button[] buttonLevel;
	public GameObject[] LoadObj;
	private AsyncOperation async;
	private string levelNameBG;
	public Slider loadingBar;
	private int mylock;

	void Awake()
	{

		LoadObj[0].SetActive(false);
		LoadObj[1].SetActive(false);
		LoadObj[2].SetActive(false);


		// Above 5 unlocks the first two buttons, otherwise only the first; an unset key reads 0.
		if (PlayerPrefs.GetInt("levellock") > 5) {
						mylock = 2;
				} else {
						mylock = 1;
				}

				for (int i = 0; i < mylock; i++) {
						buttonLevel [i].interactable = true;
				}

	}
	public void levelName (string levelName)
	{
		levelNameBG = levelName;
		LoadObj [0].SetActive (true);
		LoadObj [1].SetActive (true);
		LoadObj [2].SetActive (true);
		StartCoroutine (load (levelNameBG));
	}

	IEnumerator load (string levelName)
	{
		async = Application.LoadLevelAsync (levelName);	
		while (!async.isDone) {
			loadingBar.value = async.progress;
			yield return null;
		}
	}
}
