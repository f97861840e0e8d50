/*
 * The axis RotationConstraint limits; its value indexes the Euler angle components 0, 1 and 2.
 */
using Boo.Lang;
using System;

[Serializable]
public enum ConstraintAxis : int
{
    X,
    Y,
    Z,
}
