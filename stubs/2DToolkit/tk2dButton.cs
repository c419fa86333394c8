// Stand-in for 2D Toolkit's tk2dButton: a button with its ButtonDownEvent.
using System;
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
    public event Action<tk2dButton> ButtonDownEvent;
}
