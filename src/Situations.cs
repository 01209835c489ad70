/*
 * Supplies fixed platform-height layouts from static getters, each taking a layout id and a
 * caller-owned array and writing six y values into it slot by slot. There are eight tables: one
 * for the start of a run, six numbered ones and a default, all built as the same if/else chain on
 * the id. A slot holds either a height or one of the two marker constants declared below. All
 * members are static, so the component holds no state between calls, and passing the same array
 * twice simply overwrites it with the second layout.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityRuntimeServices = UnityScript.Lang.UnityRuntimeServices;

/// <summary>
/// Y positions for six platforms in the fixed layouts ("situations"); each getter fills slots 0 to
/// 5 of the caller's array and returns that same array.
/// </summary>
[Serializable]
public class Situations : MonoBehaviour
{
    /// <summary>
    /// getMaxNumSituations returns this constant, while every getter handles ids 0 to 5.
    /// </summary>
    [NonSerialized] private const int maxNumSituations = 2;

    /// <summary>
    /// Marker for a slot with no fixed height. It sits far below the real heights (about -28 to
    /// 20), so it cannot be taken for a position.
    /// </summary>
    [NonSerialized] public static readonly int INVALID = -16;

    /// <summary>
    /// Marker for a slot whose height is to be chosen at random. It is one step from INVALID, so
    /// callers must compare exactly.
    /// </summary>
    [NonSerialized] public static readonly int RANDOM = -17;

    /// <summary>
    /// Being static, it can be read without a Situations component in the scene.
    /// </summary>
    public static int getMaxNumSituations() => maxNumSituations;

    /// <summary>
    /// Layouts for the start of a run. Slot 1 is always strongly negative (-22 to -28) and slot 3
    /// is negative too, unlike the other tables.
    /// </summary>
    public static UnityScript.Lang.Array getSituationIni(int idSituation,
        UnityScript.Lang.Array yPositions)
    {
        // The id is copied to a local and tested in a chain of distinct values, so at most one
        // branch writes and the order of the branches does not change the result.
        int situation = idSituation;
        // Any id outside 0 to 5 falls through to the empty else and returns the array unchanged,
        // including whatever it held before.
        if (situation == 0)
        {
            // Slot 0 is RANDOM in every layout of every table.
            yPositions[0] = RANDOM;
            // Slot 1 is the lowest height in each start layout: layouts 0, 1 and 3 put it at -24,
            // while layouts 2, 4 and 5 use -25, -22 and -28.
            yPositions[1] = -24;
            yPositions[2] = 10;
            yPositions[3] = -10;
            yPositions[4] = 10;
            // Slot 5 is 10 in all six start layouts, so the last platform of the opening sits at
            // the same height whichever layout is picked.
            yPositions[5] = 10;
        }
        else if (situation == 1)
        {
            yPositions[0] = RANDOM;
            yPositions[1] = -24;
            yPositions[2] = 10;
            // Layout 1 differs from layout 0 only in slot 3, -8 instead of -10.
            yPositions[3] = -8;
            yPositions[4] = 10;
            yPositions[5] = 10;
        }
        else if (situation == 2)
        {
            yPositions[0] = RANDOM;
            // Layout 2 differs from layout 0 only in slot 1, -25 instead of -24.
            yPositions[1] = -25;
            yPositions[2] = 10;
            yPositions[3] = -10;
            yPositions[4] = 10;
            yPositions[5] = 10;
        }
        else if (situation == 3)
        {
            yPositions[0] = RANDOM;
            yPositions[1] = -24;
            yPositions[2] = 9;
            // Slot 3 at -25 is one unit below slot 1 (-24), so this layout has two equally deep
            // platforms with slot 2 at 9 between them.
            yPositions[3] = -25;
            yPositions[4] = 11;
            yPositions[5] = 10;
        }
        else if (situation == 4)
        {
            yPositions[0] = RANDOM;
            yPositions[1] = -22;
            yPositions[2] = 11;
            yPositions[3] = -10;
            yPositions[4] = 10;
            yPositions[5] = 10;
        }
        else if (situation == 5)
        {
            yPositions[0] = RANDOM;
            // Layout 5 has the widest swing of this table: from -28 in slot 1 up to 12 in slot 2
            // is 40 units.
            yPositions[1] = -28;
            yPositions[2] = 12;
            yPositions[3] = -11;
            yPositions[4] = 12;
            yPositions[5] = 10;
        }
        else
        {
        }

        // The reference that came in is the one returned; no new array is made, so the caller may
        // use either.
        return yPositions;
    }

    /// <summary>
    /// Layouts 0 to 2 keep slot 1 at -7 or -8 and place the rest between 9 and 18; layouts 3 and 4
    /// leave some slots INVALID.
    /// </summary>
    public static UnityScript.Lang.Array getSituation6(int idSituation,
        UnityScript.Lang.Array yPositions)
    {
        int situation = idSituation;
        // Unlike tables 1 to 5, none of this table's layouts match another table's, so each row
        // here stands alone.
        if (situation == 0)
        {
            yPositions[0] = RANDOM;
            // After slot 1, the heights 9, 15, 13, 17 zig-zag rather than climb steadily.
            yPositions[1] = -8;
            yPositions[2] = 9;
            yPositions[3] = 15;
            yPositions[4] = 13;
            yPositions[5] = 17;
        }
        else if (situation == 1)
        {
            yPositions[0] = RANDOM;
            yPositions[1] = -8;
            yPositions[2] = 14;
            yPositions[3] = 10;
            yPositions[4] = 9;
            yPositions[5] = 18;
        }
        else if (situation == 2)
        {
            yPositions[0] = RANDOM;
            yPositions[1] = -7;
            yPositions[2] = 10;
            yPositions[3] = 13;
            yPositions[4] = 15;
            yPositions[5] = 9;
        }
        else if (situation == 3)
        {
            yPositions[0] = RANDOM;
            // With slots 1 and 3 INVALID, only slots 2, 4 and 5 carry fixed heights here, at 9, 14
            // and 16.
            yPositions[1] = INVALID;
            yPositions[2] = 9;
            yPositions[3] = INVALID;
            yPositions[4] = 14;
            yPositions[5] = 16;
        }
        else if (situation == 4)
        {
            yPositions[0] = RANDOM;
            yPositions[1] = -8;
            // Fractional heights such as 9.5f need the array to hold floats; storing an int here
            // would lose the half.
            yPositions[2] = 9.5f;
            yPositions[3] = INVALID;
            yPositions[4] = 15;
            yPositions[5] = 12;
        }
        else if (situation == 5)
        {
            yPositions[0] = RANDOM;
            // Like layouts 0 to 2, layout 5 has no INVALID slot; every slot past 0 has a height,
            // from -7 up to 15.
            yPositions[1] = -7;
            yPositions[2] = 15;
            yPositions[3] = 14;
            yPositions[4] = 9.5f;
            yPositions[5] = 10;
        }
        else
        {
        }

        return yPositions;
    }

    /// <summary>
    /// Layouts 2 to 5 in this table match the ones in getSituation4, getSituation3, getSituation2
    /// and getSituation1, so a change in one table does not carry over to the others.
    /// </summary>
    public static UnityScript.Lang.Array getSituation5(int idSituation,
        UnityScript.Lang.Array yPositions)
    {
        int situation = idSituation;
        if (situation == 0)
        {
            yPositions[0] = RANDOM;
            // Layout 0 fixes every slot past 0, keeping the heights between 10 and 15.
            yPositions[1] = 10;
            yPositions[2] = 10;
            yPositions[3] = 12;
            yPositions[4] = 15;
            yPositions[5] = 12;
        }
        else if (situation == 1)
        {
            yPositions[0] = RANDOM;
            yPositions[1] = INVALID;
            yPositions[2] = 9.5f;
            yPositions[3] = 15;
            // Slot 4 at 19 is the highest height in this table.
            yPositions[4] = 19;
            yPositions[5] = 14;
        }
        else if (situation == 2)
        {
            yPositions[0] = RANDOM;
            yPositions[1] = INVALID;
            yPositions[2] = 9.5f;
            yPositions[3] = 12;
            yPositions[4] = 14;
            yPositions[5] = 12;
        }
        else if (situation == 3)
        {
            yPositions[0] = RANDOM;
            // In the shared layout 3, slots 1 and 3 are INVALID, so only slots 2, 4 and 5 have
            // fixed heights, 11, 9 and 12.
            yPositions[1] = INVALID;
            yPositions[2] = 11;
            yPositions[3] = INVALID;
            yPositions[4] = 9;
            yPositions[5] = 12;
        }
        else if (situation == 4)
        {
            yPositions[0] = RANDOM;
            // The shared layout 4 mixes the half steps 10.5 and 9.5, written as float literals,
            // with whole numbers written as int literals, so one array ends up holding both kinds
            // of value and a reader must convert each slot.
            yPositions[1] = 10.5f;
            yPositions[2] = 9.5f;
            yPositions[3] = 13;
            yPositions[4] = 12;
            yPositions[5] = 12;
        }
        else if (situation == 5)
        {
            yPositions[0] = RANDOM;
            yPositions[1] = INVALID;
            yPositions[2] = 12;
            // Slot 3 at 13.5 is the only fractional height in slots 3 to 5 of the shared layouts.
            yPositions[3] = 13.5f;
            yPositions[4] = 9.5f;
            yPositions[5] = 12;
        }
        else
        {
        }

        return yPositions;
    }

    /// <summary>
    /// Only layouts 0 and 1 differ from the shared layouts 2 to 5.
    /// </summary>
    public static UnityScript.Lang.Array getSituation4(int idSituation,
        UnityScript.Lang.Array yPositions)
    {
        int situation = idSituation;
        if (situation == 0)
        {
            yPositions[0] = RANDOM;
            // Layout 0 uses only two heights, 10 and 12, for a low and almost level row.
            yPositions[1] = 10;
            yPositions[2] = 12;
            yPositions[3] = 10;
            yPositions[4] = 10;
            yPositions[5] = 12;
        }
        else if (situation == 1)
        {
            yPositions[0] = RANDOM;
            yPositions[1] = INVALID;
            // After the INVALID slot, layout 1 runs 18, 12, 18.5, 16, the highest of this table's
            // own rows.
            yPositions[2] = 18;
            yPositions[3] = 12;
            yPositions[4] = 18.5f;
            yPositions[5] = 16;
        }
        else if (situation == 2)
        {
            yPositions[0] = RANDOM;
            yPositions[1] = INVALID;
            yPositions[2] = 9.5f;
            yPositions[3] = 12;
            yPositions[4] = 14;
            yPositions[5] = 12;
        }
        else if (situation == 3)
        {
            yPositions[0] = RANDOM;
            yPositions[1] = INVALID;
            yPositions[2] = 11;
            yPositions[3] = INVALID;
            yPositions[4] = 9;
            yPositions[5] = 12;
        }
        else if (situation == 4)
        {
            yPositions[0] = RANDOM;
            yPositions[1] = 10.5f;
            yPositions[2] = 9.5f;
            yPositions[3] = 13;
            yPositions[4] = 12;
            yPositions[5] = 12;
        }
        else if (situation == 5)
        {
            yPositions[0] = RANDOM;
            yPositions[1] = INVALID;
            yPositions[2] = 12;
            yPositions[3] = 13.5f;
            yPositions[4] = 9.5f;
            yPositions[5] = 12;
        }
        else
        {
        }

        return yPositions;
    }

    /// <summary>
    /// Layouts 0 and 1 place every fixed slot between 9 and 19; layouts 2 to 5 are the shared ones.
    /// </summary>
    public static UnityScript.Lang.Array getSituation3(int idSituation,
        UnityScript.Lang.Array yPositions)
    {
        int situation = idSituation;
        if (situation == 0)
        {
            yPositions[0] = RANDOM;
            // Neighbouring heights 13, 9, 18, 13, 16 swing by up to 9 units, as from 9 in slot 2
            // to 18 in slot 3.
            yPositions[1] = 13;
            yPositions[2] = 9;
            yPositions[3] = 18;
            yPositions[4] = 13;
            yPositions[5] = 16;
        }
        else if (situation == 1)
        {
            yPositions[0] = RANDOM;
            yPositions[1] = 10;
            // Slot 2 at 19 is the highest value in this table.
            yPositions[2] = 19;
            yPositions[3] = 17;
            yPositions[4] = 12;
            yPositions[5] = 18;
        }
        else if (situation == 2)
        {
            yPositions[0] = RANDOM;
            yPositions[1] = INVALID;
            yPositions[2] = 9.5f;
            yPositions[3] = 12;
            yPositions[4] = 14;
            yPositions[5] = 12;
        }
        else if (situation == 3)
        {
            yPositions[0] = RANDOM;
            yPositions[1] = INVALID;
            yPositions[2] = 11;
            yPositions[3] = INVALID;
            yPositions[4] = 9;
            yPositions[5] = 12;
        }
        else if (situation == 4)
        {
            yPositions[0] = RANDOM;
            yPositions[1] = 10.5f;
            yPositions[2] = 9.5f;
            yPositions[3] = 13;
            yPositions[4] = 12;
            yPositions[5] = 12;
        }
        else if (situation == 5)
        {
            yPositions[0] = RANDOM;
            yPositions[1] = INVALID;
            yPositions[2] = 12;
            yPositions[3] = 13.5f;
            yPositions[4] = 9.5f;
            yPositions[5] = 12;
        }
        else
        {
        }

        return yPositions;
    }

    /// <summary>
    /// Layout 1 leaves slots 2 and 4 INVALID, so only slots 1, 3 and 5 have fixed heights.
    /// </summary>
    public static UnityScript.Lang.Array getSituation2(int idSituation,
        UnityScript.Lang.Array yPositions)
    {
        int situation = idSituation;
        if (situation == 0)
        {
            yPositions[0] = RANDOM;
            // Layout 0 alternates low and high in slots 2 to 5: 10, 19, 10, 17.
            yPositions[1] = INVALID;
            yPositions[2] = 10;
            yPositions[3] = 19;
            yPositions[4] = 10;
            yPositions[5] = 17;
        }
        else if (situation == 1)
        {
            yPositions[0] = RANDOM;
            yPositions[1] = 12;
            yPositions[2] = INVALID;
            yPositions[3] = 15;
            yPositions[4] = INVALID;
            yPositions[5] = 14;
        }
        else if (situation == 2)
        {
            yPositions[0] = RANDOM;
            yPositions[1] = INVALID;
            yPositions[2] = 9.5f;
            yPositions[3] = 12;
            yPositions[4] = 14;
            yPositions[5] = 12;
        }
        else if (situation == 3)
        {
            yPositions[0] = RANDOM;
            yPositions[1] = INVALID;
            yPositions[2] = 11;
            yPositions[3] = INVALID;
            yPositions[4] = 9;
            yPositions[5] = 12;
        }
        else if (situation == 4)
        {
            yPositions[0] = RANDOM;
            yPositions[1] = 10.5f;
            yPositions[2] = 9.5f;
            yPositions[3] = 13;
            yPositions[4] = 12;
            yPositions[5] = 12;
        }
        else if (situation == 5)
        {
            yPositions[0] = RANDOM;
            yPositions[1] = INVALID;
            yPositions[2] = 12;
            yPositions[3] = 13.5f;
            yPositions[4] = 9.5f;
            yPositions[5] = 12;
        }
        else
        {
        }

        return yPositions;
    }

    /// <summary>
    /// Layouts 0 and 1 mix RANDOM and INVALID past slot 0: in layout 0 only slots 1 and 3 are
    /// fixed, and in layout 1 only slot 5 is fixed, at 20.
    /// </summary>
    public static UnityScript.Lang.Array getSituation1(int idSituation,
        UnityScript.Lang.Array yPositions)
    {
        int situation = idSituation;
        if (situation == 0)
        {
            yPositions[0] = RANDOM;
            yPositions[1] = 15;
            yPositions[2] = INVALID;
            yPositions[3] = 18;
            // Unlike every other table, RANDOM appears here in a slot other than 0.
            yPositions[4] = RANDOM;
            yPositions[5] = INVALID;
        }
        else if (situation == 1)
        {
            yPositions[0] = RANDOM;
            yPositions[1] = INVALID;
            yPositions[2] = RANDOM;
            yPositions[3] = INVALID;
            yPositions[4] = INVALID;
            // At 20, this is the highest fixed height in any of the eight tables.
            yPositions[5] = 20;
        }
        else if (situation == 2)
        {
            yPositions[0] = RANDOM;
            yPositions[1] = INVALID;
            yPositions[2] = 9.5f;
            yPositions[3] = 12;
            yPositions[4] = 14;
            yPositions[5] = 12;
        }
        else if (situation == 3)
        {
            yPositions[0] = RANDOM;
            yPositions[1] = INVALID;
            yPositions[2] = 11;
            yPositions[3] = INVALID;
            yPositions[4] = 9;
            yPositions[5] = 12;
        }
        else if (situation == 4)
        {
            yPositions[0] = RANDOM;
            yPositions[1] = 10.5f;
            yPositions[2] = 9.5f;
            yPositions[3] = 13;
            yPositions[4] = 12;
            yPositions[5] = 12;
        }
        else if (situation == 5)
        {
            yPositions[0] = RANDOM;
            yPositions[1] = INVALID;
            yPositions[2] = 12;
            yPositions[3] = 13.5f;
            yPositions[4] = 9.5f;
            yPositions[5] = 12;
        }
        else
        {
        }

        return yPositions;
    }

    /// <summary>
    /// Layout 2 steps down slowly, 10.6, 10.4, 10.2, then 10 and 10, for a nearly flat row.
    /// </summary>
    public static UnityScript.Lang.Array getDefaultSituation(int idSituation,
        UnityScript.Lang.Array yPositions)
    {
        int situation = idSituation;
        // The default table shares no layout with the numbered tables; its rows are its own.
        if (situation == 0)
        {
            yPositions[0] = RANDOM;
            // After the INVALID slot, layout 0 climbs 10.4, 13, 19 and then drops back to 15.
            yPositions[1] = INVALID;
            yPositions[2] = 10.4f;
            yPositions[3] = 13;
            yPositions[4] = 19;
            yPositions[5] = 15;
        }
        else if (situation == 1)
        {
            yPositions[0] = RANDOM;
            // Layout 1 keeps every slot between 11 and 14 and has no marker past slot 0.
            yPositions[1] = 12;
            yPositions[2] = 12;
            yPositions[3] = 11;
            yPositions[4] = 11.5f;
            yPositions[5] = 14;
        }
        else if (situation == 2)
        {
            yPositions[0] = RANDOM;
            yPositions[1] = 10.6f;
            yPositions[2] = 10.4f;
            yPositions[3] = 10.2f;
            yPositions[4] = 10;
            yPositions[5] = 10;
        }
        else if (situation == 3)
        {
            yPositions[0] = RANDOM;
            // Two low slots at 10 come first, then peaks that rise from 15 to 19 with a return to
            // 10 between them.
            yPositions[1] = 10;
            yPositions[2] = 10;
            yPositions[3] = 15;
            yPositions[4] = 10;
            yPositions[5] = 19;
        }
        else if (situation == 4)
        {
            yPositions[0] = RANDOM;
            yPositions[1] = INVALID;
            // With slot 1 INVALID, layout 4 alternates between 12.5, 15, 12 and 18.
            yPositions[2] = 12.5f;
            yPositions[3] = 15;
            yPositions[4] = 12;
            yPositions[5] = 18;
        }
        else if (situation == 5)
        {
            // Layout 5 alternates low and high as well, 10, 13, 15.5, 10, 17, with a half step in
            // slot 3.
            yPositions[0] = RANDOM;
            yPositions[1] = 10;
            yPositions[2] = 13;
            yPositions[3] = 15.5f;
            yPositions[4] = 10;
            yPositions[5] = 17;
        }
        else
        {
        }

        // The returned array is the caller's own, so an id outside 0 to 5 hands back whatever that
        // array already held.
        return yPositions;
    }
}
