/*
 * Aspect-ratio choices that SetupScale keeps for the editor and for the current device.
 */
using Boo.Lang;
using System;

[Serializable]
public enum AspectRatioExtended : int
{
    NAN,
    iPhone,
    iPad,
}
