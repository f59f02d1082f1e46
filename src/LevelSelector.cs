/*
 * Level menu controller. Start sets the parent ScrollRect to normalized position (1,1). LoadLevel
 * stores the chosen level in GameManager.level and loads the scene lvlindex build slots after the
 * active one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelector : MonoBehaviour
{
	[Range(1,50)]
	public int levelcount=0;
	public string text=string.Empty;
	public static string lvltag=string.Empty;
	public static int lvlindex=1;

	// Use this for initialization
	void Start ()
	{
		if(transform.parent.GetComponent<ScrollRect>()){
			transform.parent.GetComponent<ScrollRect>().normalizedPosition = Vector3.one;
		}
	}
	public void LoadLevel(int level){
		GameManager.level = level;
		Debug.Log ("Loading level "+level);
		// With the menu at build index 2 and lvlindex 1, scene 3 is loaded.
		SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex + lvlindex);
	}
}
