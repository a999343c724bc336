/*
 * Holds a gun prefab and silencer flag, both private without accessors.
 */
using UnityEngine;

public class PlayerSettings  {
    GameObject gunPrefab;
    bool equipSilence;
}
