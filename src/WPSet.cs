/*
 * Exposes the most recently awakened WPSet through the static instance field.
 */
using UnityEngine;

public class WPSet : MonoBehaviour
{
    public static WPSet instance;
    private void Awake()
    {
        instance = this;
    }
}
