// Stand-in for the Unity player loop: what the engine does between frames, driven by the host (a test, the example).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>One frame: sets the frame time, runs Update on active behaviours, then resumes their coroutines.</summary>
		public static void RunFrame(float unscaledDeltaTime)
		{
			Time.unscaledDeltaTime = unscaledDeltaTime;
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject go in GameObject.all.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour b && b.enabled) behaviours.Add(b);
			// A coroutine started during this frame's Update first resumes in the next frame.
			List<(MonoBehaviour, IEnumerator)> routines = new List<(MonoBehaviour, IEnumerator)>();
			foreach (MonoBehaviour b in behaviours)
				foreach (IEnumerator routine in b.coroutines) routines.Add((b, routine));
			foreach (MonoBehaviour b in behaviours) b.Call("Update");
			foreach ((MonoBehaviour b, IEnumerator routine) in routines)
				if (!routine.MoveNext()) b.coroutines.Remove(routine);
			Input.keysDown.Clear();
		}

		/// <summary>Empties the scene and puts the engine's global settings back, as a fresh run starts.</summary>
		public static void Reset()
		{
			GameObject.all.Clear();
			Input.keysDown.Clear();
			Time.timeScale = 1;
			Time.unscaledDeltaTime = 0;
			AudioListener.volume = 1;
			SceneManagement.SceneManager.loadedBuildIndex = -1;
		}
	}
}
