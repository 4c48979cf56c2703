/*
 * Lists three gender values; an unset Gender defaults to Male, value zero.
 */
using System;

namespace MouseJ.Serializable
{
    public enum Gender
    {
        Male,
        Female,
        Unknown
    }
}
