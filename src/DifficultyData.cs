/*
 * Holds one difficulty tier's tuning values as XmlSerializer reads them. Single values map
 * straight onto XML attributes and elements, while list values arrive as comma-separated text in
 * public string fields. Each list has a matching read-only array property that parses its string
 * on the first read, stores the result in a private field and returns that stored array from then
 * on. Two shared helpers do the parsing, one for integers and one for floats, both
 * culture-invariant. Because parsing is deferred, a malformed list fails only when its property is
 * first read, not when the XML is loaded.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Globalization;

/// <summary>
/// The class declares no constructor, so it has the implicit public parameterless one that
/// XmlSerializer needs to create instances. Deserialization fills only public members, so the
/// private cache arrays below stay null until a getter fills them.
/// </summary>
public class DifficultyData
{
    /// <summary>
    /// Attribute-mapped values are read from the element's own attributes (for example Index="2"),
    /// so each must be valid int or bool text. A non-numeric value makes deserialization throw
    /// rather than fall back to zero.
    /// </summary>
    [XmlAttribute("Index")]
    public int Index { get; set; }
    [XmlAttribute("Name")]
    public string Name { get; set; }
    [XmlAttribute("UnlockScore")]
    public int UnlockScore { get; set; }
    [XmlAttribute("UnlockEnergy")]
    public int UnlockEnergy { get; set; }
    [XmlAttribute("DeltaLevel")]
    public int DeltaLevel { get; set; }
    [XmlAttribute("LevelCount")]
    public int LevelCount { get; set; }
    [XmlAttribute("IsBuildingMove")]
    public bool IsBuildingMove { get; set; }
    [XmlAttribute("MoveType")]
    public int MoveType { get; set; }

    /// <summary>
    /// Element-mapped single values come from child elements. A missing child leaves the property
    /// at its default (0 or 0f) with no error.
    /// </summary>
    [XmlElement("BUILDING_SPEED_X")]
    public float BUILDING_SPEED_X { get; set; }
    [XmlElement("BUILDING_SPEED_Y")]
    public float BUILDING_SPEED_Y { get; set; }
    [XmlElement("BUILDING_WIDTH_VARIABLE_INDEX")]
    public int BUILDING_WIDTH_VARIABLE_INDEX { get; set; }
    [XmlElement("APPEAR_BUILDING_MOVE_INDEX")]
    public int APPEAR_BUILDING_MOVE_INDEX { get; set; }
    [XmlElement("APPEAR_BUILDING_PBY")]
    public int APPEAR_BUILDING_PBY { get; set; }

    [XmlElement("CHARACTER_CAST_SPEED")]
    public int CHARACTER_CAST_SPEED { get; set; }
    [XmlElement("CHARACTER_OFFSET_SPEED")]
    public int CHARACTER_OFFSET_SPEED { get; set; }

    [XmlElement("FIRST_SWING_SCORE")]
    public int FIRST_SWING_SCORE { get; set; }
    [XmlElement("KeepValueUnChangedCount")]
    public int KeepValueUnChangedCount { get; set; }
    [XmlElement("EnergyBallProbability")]
    public int EnergyBallProbability { get; set; }
    /// <summary>
    /// 建筑数量
    /// </summary>
    [XmlElement("AfterBuildingCountAppearEnergyBall")]
    public int AfterBuildingCountAppearEnergyBall { get; set; }
    /// <summary>
    /// XmlSerializer reads float elements with XML number rules, so the decimal separator is '.'
    /// regardless of the device culture.
    /// </summary>
    [XmlElement("EnergyBallDisappearMaxTime")]
    public float EnergyBallDisappearMaxTime { get; set; }
    [XmlElement("EnergyBallDisappearMinTime")]
    public float EnergyBallDisappearMinTime { get; set; }
    [XmlElement("MoveToEndPositionTime")]
    public float MoveToEndPositionTime { get; set; }

    /// <summary>
    /// Raw list text stays exactly as read from XML and is never rewritten by this class. For
    /// example, "3.5, 4, 6.25" becomes {3.5f, 4f, 6.25f} in the matching array property.
    /// </summary>
    [XmlElement("BUILDING_LEFT_FIRST_MAX_HEIGHT")]
    public string S_BUILDING_LEFT_FIRST_MAX_HEIGHT;
    [XmlElement("BUILDING_LEFT_FIRST_MIN_HEIGHT")]
    public string S_BUILDING_LEFT_FIRST_MIN_HEIGHT;
    [XmlElement("BUILDING_RIGHT_FIRST_MAX_HEIGHT")]
    public string S_BUILDING_RIGHT_FIRST_MAX_HEIGHT;
    [XmlElement("BUILDING_RIGHT_FIRST_MIN_HEIGHT")]
    public string S_BUILDING_RIGHT_FIRST_MIN_HEIGHT;
    /// <summary>
    /// Parse caches use null to mean "not parsed yet" and are never reset once filled. Assigning
    /// new text to the matching S_ field after the first read therefore has no effect on the
    /// returned array.
    /// </summary>
    private float[] building_left_first_max_height;
    private float[] building_left_first_min_height;
    private float[] building_right_first_max_height;
    private float[] building_right_first_min_height;
    /// <summary>
    /// The first read passes the raw string to GetFloatArraryFromString and stores the result;
    /// later reads return that stored array itself, not a copy. Writing into it changes the values
    /// every later caller sees. If the raw string is null, Split throws on every read, because the
    /// cache is never set.
    /// </summary>
    public float[] BUILDING_LEFT_FIRST_MAX_HEIGHT { get
        {
            if (building_left_first_max_height == null)
            {
                building_left_first_max_height = GetFloatArraryFromString(S_BUILDING_LEFT_FIRST_MAX_HEIGHT);
            }
            return building_left_first_max_height;
        }
    }
    /// <summary>
    /// The left max and min lists are parsed separately, so their lengths match only if the two XML
    /// lists have the same number of entries.
    /// </summary>
    public float[] BUILDING_LEFT_FIRST_MIN_HEIGHT
    {
        get
        {
            if (building_left_first_min_height == null)
            {
                building_left_first_min_height = GetFloatArraryFromString(S_BUILDING_LEFT_FIRST_MIN_HEIGHT);
            }
            return building_left_first_min_height;
        }
    }
    public float[] BUILDING_RIGHT_FIRST_MAX_HEIGHT
    {
        get
        {
            if (building_right_first_max_height == null)
            {
                building_right_first_max_height = GetFloatArraryFromString(S_BUILDING_RIGHT_FIRST_MAX_HEIGHT);
            }
            return building_right_first_max_height;
        }
    }
    public float[] BUILDING_RIGHT_FIRST_MIN_HEIGHT
    {
        get
        {
            if (building_right_first_min_height == null)
            {
                building_right_first_min_height = GetFloatArraryFromString(S_BUILDING_RIGHT_FIRST_MIN_HEIGHT);
            }
            return building_right_first_min_height;
        }
    }
    /// <summary>
    /// This second set of height lists is parsed the same way as the FIRST set above but from its
    /// own XML elements, so each set can have its own length.
    /// </summary>
    [XmlElement("BUILDING_LEFT_MAX_HEIGHT")]
    public string S_BUILDING_LEFT_MAX_HEIGHT;
    [XmlElement("BUILDING_LEFT_MIN_HEIGHT")]
    public string S_BUILDING_LEFT_MIN_HEIGHT;
    [XmlElement("BUILDING_RIGHT_MAX_HEIGHT")]
    public string S_BUILDING_RIGHT_MAX_HEIGHT;
    [XmlElement("BUILDING_RIGHT_MIN_HEIGHT")]
    public string S_BUILDING_RIGHT_MIN_HEIGHT;
    /// <summary>
    /// These caches follow the same null-until-first-read rule as the FIRST height caches.
    /// </summary>
    private float[] building_left_max_height;
    private float[] building_left_min_height;
    private float[] building_right_max_height;
    private float[] building_right_min_height;
    /// <summary>
    /// Cached after the first parse of S_BUILDING_LEFT_MAX_HEIGHT; a malformed string throws here
    /// on every read until corrected.
    /// </summary>
    public float[] BUILDING_LEFT_MAX_HEIGHT
    {
        get
        {
            if (building_left_max_height == null)
            {
                building_left_max_height = GetFloatArraryFromString(S_BUILDING_LEFT_MAX_HEIGHT);
            }
            return building_left_max_height;
        }
    }
    public float[] BUILDING_LEFT_MIN_HEIGHT
    {
        get
        {
            if (building_left_min_height == null)
            {
                building_left_min_height = GetFloatArraryFromString(S_BUILDING_LEFT_MIN_HEIGHT);
            }
            return building_left_min_height;
        }
    }
    public float[] BUILDING_RIGHT_MAX_HEIGHT
    {
        get
        {
            if (building_right_max_height == null)
            {
                building_right_max_height = GetFloatArraryFromString(S_BUILDING_RIGHT_MAX_HEIGHT);
            }
            return building_right_max_height;
        }
    }
    public float[] BUILDING_RIGHT_MIN_HEIGHT
    {
        get
        {
            if (building_right_min_height == null)
            {
                building_right_min_height = GetFloatArraryFromString(S_BUILDING_RIGHT_MIN_HEIGHT);
            }
            return building_right_min_height;
        }
    }

    /// <summary>
    /// Probability lists are integers: "30, 50, 20" yields {30, 50, 20}. A decimal such as "0.3"
    /// throws FormatException on first read, because int.Parse accepts no fraction.
    /// </summary>
    [XmlElement("BUILDING_NARROW_PROBABILITY")]
    public string S_BUILDING_NARROW_PROBABILITY;
    [XmlElement("BUILDING_WIDE_PROBABILITY")]
    public string S_BUILDING_WIDE_PROBABILITY;
    [XmlElement("BUILDING_WIDEST_PROBABILITY")]
    public string S_BUILDING_WIDEST_PROBABILITY;
    private int[] building_narrow_probability;
    private int[] building_wide_probability;
    private int[] building_widest_probability;
    /// <summary>
    /// Parsed once from S_BUILDING_NARROW_PROBABILITY, then the same cached array is returned to
    /// every caller.
    /// </summary>
    public int[] BUILDING_NARROW_PROBABILITY {
        get
        {
            if (building_narrow_probability == null)
            {
                building_narrow_probability = GetIntArraryFromString(S_BUILDING_NARROW_PROBABILITY);
            }
            return building_narrow_probability;
        }
    }
    public int[] BUILDING_WIDE_PROBABILITY
    {
        get
        {
            if (building_wide_probability == null)
            {
                building_wide_probability = GetIntArraryFromString(S_BUILDING_WIDE_PROBABILITY);
            }
            return building_wide_probability;
        }
    }
    public int[] BUILDING_WIDEST_PROBABILITY
    {
        get
        {
            if (building_widest_probability == null)
            {
                building_widest_probability = GetIntArraryFromString(S_BUILDING_WIDEST_PROBABILITY);
            }
            return building_widest_probability;
        }
    }

    /// <summary>
    /// The width scale list is float, while the width value and scale score lists are int, so each
    /// goes through the matching parser. "1.5" in BUILDING_WIDTH_VALUE fails, while "2" in
    /// BUILDING_WIDTH_SCALE parses fine as 2f.
    /// </summary>
    [XmlElement("BUILDING_WIDTH_SCALE")]
    public string S_BUILDING_WIDTH_SCALE;
    [XmlElement("BUILDING_WIDTH_VALUE")]
    public string S_BUILDING_WIDTH_VALUE;
    [XmlElement("BUILDING_SCALE_SCORE")]
    public string S_BUILDING_SCALE_SCORE;
    private float[] building_width_scale;
    private int[] building_width_value;
    private int[] building_scale_score;

    public float[] BUILDING_WIDTH_SCALE
    {
        get
        {
            if (building_width_scale == null)
            {
                building_width_scale = GetFloatArraryFromString(S_BUILDING_WIDTH_SCALE);
            }
            return building_width_scale;
        }
    }
    /// <summary>
    /// Integer list: for example, "100, 200" gives {100, 200} on first read, and that array is kept
    /// from then on.
    /// </summary>
    public int[] BUILDING_WIDTH_VALUE
    {
        get
        {
            if (building_width_value == null)
            {
                building_width_value = GetIntArraryFromString(S_BUILDING_WIDTH_VALUE);
            }
            return building_width_value;
        }
    }
    public int[] BUILDING_SCALE_SCORE
    {
        get
        {
            if (building_scale_score == null)
            {
                building_scale_score = GetIntArraryFromString(S_BUILDING_SCALE_SCORE);
            }
            return building_scale_score;
        }
    }

    /// <summary>
    /// Each XML element name must match the string in its attribute exactly, including case,
    /// because XmlSerializer matches names literally. A mismatched element is skipped, the field
    /// stays null, and its getter then throws.
    /// </summary>
    [XmlElement("BUILDING_OFFEST_WIDEST_0")]
    public string S_BUILDING_OFFEST_WIDEST_0;
    [XmlElement("BUILDING_OFFEST_WIDEST_1")]
    public string S_BUILDING_OFFEST_WIDEST_1;
    [XmlElement("BUILDING_OFFEST_WIDE_0")]
    public string S_BUILDING_OFFEST_WIDE_0;
    [XmlElement("BUILDING_OFFEST_WIDE_1")]
    public string S_BUILDING_OFFEST_WIDE_1;
    [XmlElement("BUILDING_OFFEST_WIDE_2")]
    public string S_BUILDING_OFFEST_WIDE_2;
    [XmlElement("BUILDING_OFFEST_NARROW_0")]
    public string S_BUILDING_OFFEST_NARROW_0;
    [XmlElement("BUILDING_OFFEST_NARROW_1")]
    public string S_BUILDING_OFFEST_NARROW_1;
    [XmlElement("BUILDING_OFFEST_NARROW_2")]
    public string S_BUILDING_OFFEST_NARROW_2;
    /// <summary>
    /// There is one cache per offset list, so reading one offset property never parses the others.
    /// </summary>
    private int[] building_offest_widest_0;
    private int[] building_offest_widest_1;
    private int[] building_offest_wide_0;
    private int[] building_offest_wide_1;
    private int[] building_offest_wide_2;
    private int[] building_offest_narrow_0;
    private int[] building_offest_narrow_1;
    private int[] building_offest_narrow_2;

    /// <summary>
    /// Same lazy pattern: parse S_BUILDING_OFFEST_WIDEST_0 on first access, then return the stored
    /// int array.
    /// </summary>
    public int[] BUILDING_OFFEST_WIDEST_0
    {
        get
        {
            if (building_offest_widest_0 == null)
            {
                building_offest_widest_0 = GetIntArraryFromString(S_BUILDING_OFFEST_WIDEST_0);
            }
            return building_offest_widest_0;
        }
    }
    public int[] BUILDING_OFFEST_WIDEST_1
    {
        get
        {
            if (building_offest_widest_1 == null)
            {
                building_offest_widest_1 = GetIntArraryFromString(S_BUILDING_OFFEST_WIDEST_1);
            }
            return building_offest_widest_1;
        }
    }
    public int[] BUILDING_OFFEST_WIDE_0
    {
        get
        {
            if (building_offest_wide_0 == null)
            {
                building_offest_wide_0 = GetIntArraryFromString(S_BUILDING_OFFEST_WIDE_0);
            }
            return building_offest_wide_0;
        }
    }
    public int[] BUILDING_OFFEST_WIDE_1
    {
        get
        {
            if (building_offest_wide_1 == null)
            {
                building_offest_wide_1 = GetIntArraryFromString(S_BUILDING_OFFEST_WIDE_1);
            }
            return building_offest_wide_1;
        }
    }
    public int[] BUILDING_OFFEST_WIDE_2
    {
        get
        {
            if (building_offest_wide_2 == null)
            {
                building_offest_wide_2 = GetIntArraryFromString(S_BUILDING_OFFEST_WIDE_2);
            }
            return building_offest_wide_2;
        }
    }
    public int[] BUILDING_OFFEST_NARROW_0
    {
        get
        {
            if (building_offest_narrow_0 == null)
            {
                building_offest_narrow_0 = GetIntArraryFromString(S_BUILDING_OFFEST_NARROW_0);
            }
            return building_offest_narrow_0;
        }
    }
    public int[] BUILDING_OFFEST_NARROW_1
    {
        get
        {
            if (building_offest_narrow_1 == null)
            {
                building_offest_narrow_1 = GetIntArraryFromString(S_BUILDING_OFFEST_NARROW_1);
            }
            return building_offest_narrow_1;
        }
    }
    public int[] BUILDING_OFFEST_NARROW_2
    {
        get
        {
            if (building_offest_narrow_2 == null)
            {
                building_offest_narrow_2 = GetIntArraryFromString(S_BUILDING_OFFEST_NARROW_2);
            }
            return building_offest_narrow_2;
        }
    }
    /// <summary>
    /// These two speed lists are integer lists, unlike the float BUILDING_SPEED_X and
    /// BUILDING_SPEED_Y elements near the top, so every entry must be a whole number.
    /// </summary>
    [XmlElement("BUILDING_GETREADY_SPEED_X")]
    public string S_BUILDING_GETREADY_SPEED_X;
    [XmlElement("BUILDING_GETREADY_SPEED_Y")]
    public string S_BUILDING_GETREADY_SPEED_Y;
    private int[] appear_building_move_index;
    private int[] appear_building_pby;
    private int[] building_getready_speed_x;
    private int[] building_getready_speed_y;
    /// <summary>
    /// Parsed lazily like the other lists; "-2, 3" gives {-2, 3}, since int.Parse with the
    /// invariant culture accepts a leading minus sign.
    /// </summary>
    public int[] BUILDING_GETREADY_SPEED_X
    {
        get
        {
            if (building_getready_speed_x == null)
            {
                building_getready_speed_x = GetIntArraryFromString(S_BUILDING_GETREADY_SPEED_X);
            }
            return building_getready_speed_x;
        }
    }
    public int[] BUILDING_GETREADY_SPEED_Y
    {
        get
        {
            if (building_getready_speed_y == null)
            {
                building_getready_speed_y = GetIntArraryFromString(S_BUILDING_GETREADY_SPEED_Y);
            }
            return building_getready_speed_y;
        }
    }
    /// <summary>
    /// There are six distance lists, one for each combination of width kind and axis. Each parses
    /// independently, so one malformed list does not stop the others from being read.
    /// </summary>
    [XmlElement("BUILDING_WIDEST_MAX_X_DISTANCE")]
    public string S_BUILDING_WIDEST_MAX_X_DISTANCE;
    [XmlElement("BUILDING_WIDE_MAX_X_DISTANCE")]
    public string S_BUILDING_WIDE_MAX_X_DISTANCE;
    [XmlElement("BUILDING_NARROW_MAX_X_DISTANCE")]
    public string S_BUILDING_NARROW_MAX_X_DISTANCE;
    [XmlElement("BUILDING_WIDEST_MAX_Y_DISTANCE")]
    public string S_BUILDING_WIDEST_MAX_Y_DISTANCE;
    [XmlElement("BUILDING_WIDE_MAX_Y_DISTANCE")]
    public string S_BUILDING_WIDE_MAX_Y_DISTANCE;
    [XmlElement("BUILDING_NARROW_MAX_Y_DISTANCE")]
    public string S_BUILDING_NARROW_MAX_Y_DISTANCE;
    private int[] building_widest_max_x_distance;
    private int[] building_wide_max_x_distance;
    private int[] building_narrow_max_x_distance;
    private int[] building_widest_max_y_distance;
    private int[] building_wide_max_y_distance;
    private int[] building_narrow_max_y_distance;

    /// <summary>
    /// Cached on first read of S_BUILDING_WIDEST_MAX_X_DISTANCE.
    /// </summary>
    public int[] BUILDING_WIDEST_MAX_X_DISTANCE
    {
        get
        {
            if (building_widest_max_x_distance == null)
            {
                building_widest_max_x_distance = GetIntArraryFromString(S_BUILDING_WIDEST_MAX_X_DISTANCE);
            }
            return building_widest_max_x_distance;
        }
    }
    public int[] BUILDING_WIDE_MAX_X_DISTANCE
    {
        get
        {
            if (building_wide_max_x_distance == null)
            {
                building_wide_max_x_distance = GetIntArraryFromString(S_BUILDING_WIDE_MAX_X_DISTANCE);
            }
            return building_wide_max_x_distance;
        }
    }
    public int[] BUILDING_NARROW_MAX_X_DISTANCE
    {
        get
        {
            if (building_narrow_max_x_distance == null)
            {
                building_narrow_max_x_distance = GetIntArraryFromString(S_BUILDING_NARROW_MAX_X_DISTANCE);
            }
            return building_narrow_max_x_distance;
        }
    }
    public int[] BUILDING_WIDEST_MAX_Y_DISTANCE
    {
        get
        {
            if (building_widest_max_y_distance == null)
            {
                building_widest_max_y_distance = GetIntArraryFromString(S_BUILDING_WIDEST_MAX_Y_DISTANCE);
            }
            return building_widest_max_y_distance;
        }
    }
    public int[] BUILDING_WIDE_MAX_Y_DISTANCE
    {
        get
        {
            if (building_wide_max_y_distance == null)
            {
                building_wide_max_y_distance = GetIntArraryFromString(S_BUILDING_WIDE_MAX_Y_DISTANCE);
            }
            return building_wide_max_y_distance;
        }
    }
    public int[] BUILDING_NARROW_MAX_Y_DISTANCE
    {
        get
        {
            if (building_narrow_max_y_distance == null)
            {
                building_narrow_max_y_distance = GetIntArraryFromString(S_BUILDING_NARROW_MAX_Y_DISTANCE);
            }
            return building_narrow_max_y_distance;
        }
    }
    /// <summary>
    /// Gravity level bounds are integer lists, with separate Max and Min text for Forward and
    /// Reverse.
    /// </summary>
    [XmlElement("Forward_Max_GravityLevel")]
    public string S_Forward_Max_GravityLevel;
    [XmlElement("Forward_Min_GravityLevel")]
    public string S_Forward_Min_GravityLevel;
    [XmlElement("Reverse_Max_GravityLevel")]
    public string S_Reverse_Max_GravityLevel;
    [XmlElement("Reverse_Min_GravityLevel")]
    public string S_Reverse_Min_GravityLevel;
    private int[] forward_max_gravitylevel;
    private int[] forward_min_gravitylevel;
    private int[] reverse_max_gravitylevel;
    private int[] reverse_min_gravitylevel;
    /// <summary>
    /// The first read parses S_Forward_Max_GravityLevel; if that element was absent from the XML,
    /// the string is null and this read throws.
    /// </summary>
    public int[] Forward_Max_GravityLevel
    {
        get
        {
            if (forward_max_gravitylevel == null)
            {
                forward_max_gravitylevel = GetIntArraryFromString(S_Forward_Max_GravityLevel);
            }
            return forward_max_gravitylevel;
        }
    }
    public int[] Forward_Min_GravityLevel
    {
        get
        {
            if (forward_min_gravitylevel == null)
            {
                forward_min_gravitylevel = GetIntArraryFromString(S_Forward_Min_GravityLevel);
            }
            return forward_min_gravitylevel;
        }
    }
    public int[] Reverse_Max_GravityLevel
    {
        get
        {
            if (reverse_max_gravitylevel == null)
            {
                reverse_max_gravitylevel = GetIntArraryFromString(S_Reverse_Max_GravityLevel);
            }
            return reverse_max_gravitylevel;
        }
    }
    public int[] Reverse_Min_GravityLevel
    {
        get
        {
            if (reverse_min_gravitylevel == null)
            {
                reverse_min_gravitylevel = GetIntArraryFromString(S_Reverse_Min_GravityLevel);
            }
            return reverse_min_gravitylevel;
        }
    }


    /// <summary>
    /// Wind level bounds use the same four-list Forward/Reverse Max/Min layout as the gravity
    /// levels, each with its own cache.
    /// </summary>
    [XmlElement("Forward_Max_WindLevel")]
    public string S_Forward_Max_WindLevel;
    [XmlElement("Forward_Min_WindLevel")]
    public string S_Forward_Min_WindLevel;
    [XmlElement("Reverse_Max_WindLevel")]
    public string S_Reverse_Max_WindLevel;
    [XmlElement("Reverse_Min_WindLevel")]
    public string S_Reverse_Min_WindLevel;
    private int[] forward_max_windlevel;
    private int[] forward_min_windlevel;
    private int[] reverse_max_windlevel;
    private int[] reverse_min_windlevel;
    /// <summary>
    /// Same lazy parse-and-cache pattern as every list property above.
    /// </summary>
    public int[] Forward_Max_WindLevel
    {
        get
        {
            if (forward_max_windlevel == null)
            {
                forward_max_windlevel = GetIntArraryFromString(S_Forward_Max_WindLevel);
            }
            return forward_max_windlevel;
        }
    }
    public int[] Forward_Min_WindLevel
    {
        get
        {
            if (forward_min_windlevel == null)
            {
                forward_min_windlevel = GetIntArraryFromString(S_Forward_Min_WindLevel);
            }
            return forward_min_windlevel;
        }
    }
    public int[] Reverse_Max_WindLevel
    {
        get
        {
            if (reverse_max_windlevel == null)
            {
                reverse_max_windlevel = GetIntArraryFromString(S_Reverse_Max_WindLevel);
            }
            return reverse_max_windlevel;
        }
    }
    public int[] Reverse_Min_WindLevel
    {
        get
        {
            if (reverse_min_windlevel == null)
            {
                reverse_min_windlevel = GetIntArraryFromString(S_Reverse_Min_WindLevel);
            }
            return reverse_min_windlevel;
        }
    }
    /// <summary>
    /// Splits on commas, removes every space character from each piece and parses the piece as an
    /// int with the invariant culture. For example, " 4, 10 ,-2" gives {4, 10, -2}. An empty string
    /// or a trailing comma ("1,2,") leaves an empty piece, which makes int.Parse throw
    /// FormatException. A null string throws at Split.
    /// </summary>
    int[] GetIntArraryFromString(string str)
    {
        // Split with no options keeps empty entries, so the result length is always the number of
        // commas plus one.
        string[] strArr = str.Split(',');
        int[] intArr = new int[strArr.Length];
        int value = 0;
        for (int i = 0; i < strArr.Length; i++)
        {
            // Spaces are removed inside a piece as well as at its ends, so "1 0" parses as 10. A
            // value outside the int range throws OverflowException.
            value = int.Parse(strArr[i].Replace(" ", string.Empty), CultureInfo.InvariantCulture);
            intArr[i] = value;
        }
        return intArr;
    }
    /// <summary>
    /// Float counterpart of GetIntArraryFromString, with the same splitting and space removal.
    /// Because commas are split first, "0,5" becomes the two entries 0f and 5f, not one half.
    /// </summary>
    float[] GetFloatArraryFromString(string str)
    {
        string[] strArr = str.Split(',');
        float[] intArr = new float[strArr.Length];
        float value = 0;
        for (int i = 0; i < strArr.Length; i++)
        {
            // The invariant culture makes '.' the decimal separator on every device, and
            // float.Parse also accepts exponent forms, so "1e2" gives 100f.
            value = float.Parse(strArr[i].Replace(" ", string.Empty), CultureInfo.InvariantCulture);
            intArr[i] = value;
        }
        return intArr;
    }
}
