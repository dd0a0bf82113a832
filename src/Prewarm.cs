/*
 * Warms up all shaders in memory once this object awakes.
 */
using UnityEngine;

public class Prewarm : MonoBehaviour
{
	void Awake()
	{
		Shader.WarmupAllShaders();
	}
}
