/*
 * Component exposing a single public color value, with no behavior.
 */
using UnityEngine;

public class BrushColor : MonoBehaviour {
    public Color value;
}
