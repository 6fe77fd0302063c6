/*
 * Holds one static flag that stays in memory and is not serialized; it starts as false.
 */
using UnityEngine;

public class TG_StaticParameters
{
    public static bool HasSeenEarlyAccessDisclaimer = false;
}
