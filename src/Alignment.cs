/*
 * Declares two horizontal alignment values, Left and Right.
 */
using UnityEngine;

public enum Alignment
{
    Left,
    Right
}
