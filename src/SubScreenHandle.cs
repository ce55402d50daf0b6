/*
 * Holds inspector references to a current object, a screen manager and a selected event index,
 * with no behaviour of its own.
 */
using UnityEngine;

public class SubScreenHandle : MonoBehaviour
{
    public GameObject _CurrentObject;

    public ScreenManager _ScreenManager;

    public int _CurrentSelectedEvent;

    private GameObject mCurrentObject;
}
