/*
 * Two screen orientations; Portrait is zero and therefore the default value.
 */
using UnityEngine;

public enum Orientation
{
    Portrait,
    LandScape
}
