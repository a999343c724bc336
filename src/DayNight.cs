using UnityEngine;

/// <summary>
/// The scene's time of day; UIG picks the day or night scope from it.
/// </summary>
public class DayNight : MonoBehaviour
{
	public static DayNight instance;
	public bool isNight;

	void Awake()
	{
		instance = this;
	}
}
