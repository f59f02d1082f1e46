// Stands in for the Unity engine's UI, event system and scene manager: not the engine, only what the game's
// scripts call. LoadScene destroys every object at once and makes the index the active scene.
using System.Linq;

namespace UnityEngine.UI
{
	public class ScrollRect : Component
	{
		public Vector2 normalizedPosition;
	}

	public class Button : Component
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.EventSystems
{
	public interface IPointerClickHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}

	public class PointerEventData { }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public static class SceneManager
	{
		static int active;
		public static Scene GetActiveScene() => new Scene { buildIndex = active };
		public static void LoadScene(int sceneBuildIndex)
		{
			foreach (Transform t in Engine.Live<Transform>().Where(t => t.parent == null))
				Object.Destroy(t.gameObject);
			active = sceneBuildIndex;
		}
	}
}
