/*
 * Scaling choices for SetupScale's scalingMode field, with NAN first.
 */
using Boo.Lang;
using System;

[Serializable]
public enum ScaleModeExtended : int
{
    NAN,
    ScaleToFit,
    ScaleToFill,
}
