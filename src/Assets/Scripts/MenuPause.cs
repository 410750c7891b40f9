using UnityEngine;
using System.Collections;

// On the scene object "MenuPause": the start screens set game_begin once every player is ready.
[System.Serializable]
public class MenuPause : MonoBehaviour
{
	public bool game_begin;
}
