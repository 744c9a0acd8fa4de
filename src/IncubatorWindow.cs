/*
 * An empty component that EggButton is given as its window.
 */
using UnityEngine;

public class IncubatorWindow : MonoBehaviour
{
}
