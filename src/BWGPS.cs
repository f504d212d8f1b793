/*
 * Holds one achievement identifier as a compile-time string constant.
 */
using UnityEngine;



public static class BWGPS
{
//ID不要外流

    public const string achievement_hidden_secret = "ACHIEVEMENT_ID_PLACEHOLDER";
}
