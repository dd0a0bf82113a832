/*
 * Holds three Texture references in a ScriptableObject asset.
 */
using UnityEngine;

public class PVUE_Images : ScriptableObject {
	public Texture pvueHeader;
	public Texture pvueSettingsNormal;
	public Texture pvueSettingsSelected;
}
