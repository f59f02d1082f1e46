/*
 * Covers the menus: LevelSelector scrolling and loading, LevelSelectorHelper buttons gated by
 * saved "lvl" keys, NavigationManager finding and animating NavigationObject menus, and a traffic
 * car taking the TSMainManager lanes through tstest. Scenes are switched by build index, and
 * results are read from GameManager.level and the active scene's build index.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void LevelSelectorScrollsToTheTopLeftAndLoadsTheSceneAfterThisOne ()
	{
		SceneManager.LoadScene (2);
		GameObject list = Make ("List");
		ScrollRect scroll = list.AddComponent<ScrollRect> ();
		LevelSelector selector = Make ("Selector", list.transform).AddComponent<LevelSelector> ();
		Frames (1);
		// A normalized position of (1, 1) is the top-left of the ScrollRect.
		Assert.Equal (1, scroll.normalizedPosition.x);
		Assert.Equal (1, scroll.normalizedPosition.y);
		// From scene 2, LoadLevel(4) must set GameManager.level to 4 and load build index 3, the
		// scene after the current one; the selector then falls away with the old scene.
		selector.LoadLevel (4);
		Assert.Equal (4, GameManager.level);
		Assert.Equal (3, SceneManager.GetActiveScene ().buildIndex);
		Assert.False (selector);
	}

	static LevelSelectorHelper Button (int level, LevelSelector selector, bool standalone)
	{
		GameObject g = Make ("Level" + level);
		g.AddComponent<Button> ();
		LevelSelectorHelper button = g.AddComponent<LevelSelectorHelper> ();
		button.level = level;
		button.selector = selector;
		button.standalone = standalone;
		return button;
	}

	[Fact]
	public void LevelButtonsOpenByTheirKeyOnlyOpenOnesLoadAndStandaloneOnlySetsTheLevel ()
	{
		// Level 1 has no key and must be open, lvl3 holding 1 must open level 3, and lvl2 holding
		// 2 must leave level 2 locked.
		PlayerPrefs.SetInt ("lvl3", 1);
		PlayerPrefs.SetInt ("lvl2", 2);
		LevelSelector selector = Make ("Selector", Make ("List").transform).AddComponent<LevelSelector> ();
		LevelSelectorHelper first = Button (1, selector, false), locked = Button (2, selector, false), open = Button (3, selector, false);
		LevelSelectorHelper standalone = Button (5, selector, true);
		Frames (1);
		Assert.True (first.GetComponent<Button> ().interactable);
		Assert.False (locked.GetComponent<Button> ().interactable);
		Assert.True (open.GetComponent<Button> ().interactable);
		// Clicking the locked button changes nothing; the standalone one sets level 5 but stays in
		// scene 0.
		locked.OnPointerClick (new PointerEventData ());
		standalone.OnPointerClick (new PointerEventData ());
		Assert.Equal (5, GameManager.level);
		Assert.Equal (0, SceneManager.GetActiveScene ().buildIndex);
		// The open button sets level 3 and loads build index 1.
		open.OnPointerClick (new PointerEventData ());
		Assert.Equal (3, GameManager.level);
		Assert.Equal (1, SceneManager.GetActiveScene ().buildIndex);
	}

	static NavigationObject Menu (string key, bool active)
	{
		GameObject g = Make (key);
		// The tests read this clip's speed: 1 after a menu is shown, -1 after it is hidden.
		g.AddComponent<Animation> ().clip = new AnimationClip { name = "slide" };
		NavigationObject menu = g.AddComponent<NavigationObject> ();
		menu.key = key;
		// Deactivating after the components are added lets a menu start hidden, and the manager
		// must still find it.
		g.SetActive (active);
		return menu;
	}

	[Fact]
	public void MenusAreFoundInactiveTooAndShownOrHidden ()
	{
		NavigationObject main = Menu ("Main", true), settings = Menu ("Settings", false);
		Make ("Navigation").AddComponent<NavigationManager> ();
		Frames (1);
		// The active Main menu is expected to become current.
		Assert.Same (main, NavigationManager.current);
		Animation anim = settings.GetComponent<Animation> ();
		NavigationManager.SetActive ("Settings", true);
		Assert.True (settings.gameObject.activeSelf);
		Assert.True (anim.isPlaying);
		Assert.Equal (1, anim ["slide"].speed);
		NavigationManager.SetActive ("Settings", false);
		Assert.False (settings.gameObject.activeSelf);
		Assert.Equal (-1, anim ["slide"].speed);
	}

	[Fact]
	public void HiddenMenusAreSkippedAndAnotherSceneDropsTheOldOnes ()
	{
		Menu ("Old", true);
		Make ("Navigation").AddComponent<NavigationManager> ();
		Frames (1);
		SceneManager.LoadScene (1);
		// After scene 1 loads, the Old menu must no longer be found, and a menu hidden in the
		// hierarchy is skipped, so current stays null.
		Menu ("Main", true).hideFlags = HideFlags.HideInHierarchy;
		Make ("Navigation").AddComponent<NavigationManager> ();
		Frames (1);
		Assert.Null (NavigationManager.Get ("Old"));
		Assert.Null (NavigationManager.current);
	}

	[Fact]
	public void TrafficCarGetsTheManagersLanes ()
	{
		TSMainManager manager = Make ("Traffic").AddComponent<TSMainManager> ();
		manager.lanes = new[] { Make ("Lane").transform };
		GameObject car = Make ("Car");
		car.AddComponent<TSTrafficAI> ();
		TSNavigation nav = car.AddComponent<TSNavigation> ();
		car.AddComponent<tstest> ().manager = manager;
		Frames (1);
		// Same, not Equal: the car must hold the manager's own array instance.
		Assert.Same (manager.lanes, nav.lanes);
	}
}
