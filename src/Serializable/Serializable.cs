/*
 * Declares enums for age stage and fur colour in the serializable model.
 */
using System;
using static System.Math;

namespace MouseJ.Serializable
{
    public enum AgeType { Embryonic, Postnatal }
    public enum Fur { Albino, Agouti, Black }
}
