using UnityEngine;

/// <summary>
/// Asset for a scene's texts; only referenced as a field type (SceneReference, Stuffs, GSet).
/// </summary>
public class SceneTxt : ScriptableObject
{
}
