/*
 * Component carrying one public color value and no behavior of its own.
 */
using UnityEngine;

public class Brush : MonoBehaviour {
    public Color currentColor;
}
