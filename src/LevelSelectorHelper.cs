/*
 * Gates one level button. Unless the button is standalone, it is interactable only for level 1 or
 * when PlayerPrefs holds 1 under lvltag + "lvl" + level. Clicks then load through the selector,
 * while standalone buttons only set GameManager.level.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LevelSelectorHelper : MonoBehaviour, IPointerClickHandler
{
	public LevelSelector selector;
	public int level;
	public bool standalone;
	bool inter=true;

	// Use this for initialization
	void Start ()
	{
		if(!standalone){
			// A missing key reads as -1, so unsaved levels stay locked.
			inter = (PlayerPrefs.GetInt (LevelSelector.lvltag+"lvl"+level,-1) == 1);
			inter|=level==1;
			gameObject.GetComponent<Button>().interactable=inter;
		}
	}
	
	public void OnPointerClick (PointerEventData eventData)
	{
		if(standalone){
			GameManager.level=level;
		}
		else if(inter)
		if(selector)
		selector.LoadLevel(level);
	}
}
