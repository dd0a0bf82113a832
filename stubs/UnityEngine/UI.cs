// Stand-in for Unity's UI widgets (UnityEngine.UI), events (UnityEngine.Events), pointer input (UnityEngine.EventSystems) and scene loading (UnityEngine.SceneManagement).
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
		public Color color;
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
	}

	public class Toggle : MonoBehaviour
	{
		bool on;
		public Events.UnityEvent<bool> onValueChanged = new Events.UnityEvent<bool>();

		/// <summary>Setting a new value tells the listeners, as a click does.</summary>
		public bool isOn
		{
			get => on;
			set
			{
				if (on == value) return;
				on = value;
				onValueChanged.Invoke(value);
			}
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void Invoke(T0 arg0)
		{
			foreach (UnityAction<T0> call in listeners.ToArray()) call(arg0);
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }
	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IDragHandler { void OnDrag(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The build index of the scene last asked for; -1 before any.</summary>
		public static int loadedBuildIndex = -1;
		public static void LoadScene(int sceneBuildIndex) { loadedBuildIndex = sceneBuildIndex; }
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
		{
			loadedBuildIndex = sceneBuildIndex;
			return new AsyncOperation();
		}
	}
}

namespace UnityEngine
{
	public class AsyncOperation { }
}
