/*
 * Named states of a touch-control flow, from the first touch to no fingers.
 */
using Boo.Lang;
using System;

[Serializable]
public enum ControlState : int
{
    WaitingForFirstTouch,
    WaitingForSecondTouch,
    MovingCharacter,
    WaitingForMovement,
    ZoomingCamera,
    RotatingCamera,
    WaitingForNoFingers,
}
