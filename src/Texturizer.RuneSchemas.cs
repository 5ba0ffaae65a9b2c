/*
 * Builds and returns a fixed table of 162 ColorConfig entries, each with a bright, saturation and
 * hue value and a white color. GetBaseRuneSchemas takes no arguments and reads no fields, so its
 * result never depends on object state or on call order. Each call builds a new List and new
 * ColorConfig values. A caller can reorder, edit or shrink what it gets back without changing what
 * the next call returns. Position matters, because the list keeps insertion order and each entry's
 * place in the source is its index in the result.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public partial class Texturizer : MonoBehaviour
{
    /// <summary>
    /// Builds its result in one straight run of Add calls with no loop, branch or input, so the
    /// table is identical on every call. An entry is identified only by where it lands: the nth
    /// Add, counting from zero, becomes element n. Inserting, removing or reordering an entry
    /// shifts every later index and changes what any index-based lookup into the result returns.
    /// Across the table, hue runs from 0 to 0.97, saturation from 0 to 1 and bright from -1 to
    /// 0.37.
    /// </summary>
    private List<ColorConfig> GetBaseRuneSchemas()
    {
        // The list starts at default capacity and reallocates its backing array as the Adds
        // outgrow it (4, 8, 16 and so on up to 256 slots for 162 entries). Nothing is cached, so
        // this growth happens again on every call.
        List<ColorConfig> list = new List<ColorConfig>();
        // Index 0 has saturation 0. Zero saturation appears only in short runs: indices 0, 15–18,
        // 33–36, 51–54, 69–72, 87–90, 105–108, 123–126 and 141–143. From index 15 onward the runs
        // start 18 places apart.
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0f,
            hue = 0.18f,
            color = new Color(1f, 1f, 1f)
        });
        // Index 1. Bright 0 with saturation 0.5 is the most common pairing in the table, and in
        // many such entries hue alone tells them apart: 0.15 here against 0.17 at index 61.
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0.15f,
            color = new Color(1f, 1f, 1f)
        });
        // Index 2 uses three-decimal literals. Each f literal is stored as the nearest
        // single-precision float, so comparing this saturation with the double 0.574 using ==
        // gives false, because the float is widened before the comparison.
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.574f,
            hue = 0.085f,
            color = new Color(1f, 1f, 1f)
        });
        // Index 3 is bright 0, saturation 0.5, hue 0. This exact triple appears again at indices
        // 19, 62, 81, 96 and 129 and fills indices 144 to 161, 24 entries in all.
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0f,
            color = new Color(1f, 1f, 1f)
        });
        // Index 4 has the largest hue in the table, 0.97, and no entry reaches 1. The next highest
        // is 0.966 at index 106, then 0.96 at indices 5, 97 and 131.
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.32f,
            hue = 0.97f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.66f,
            hue = 0.96f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.273f,
            hue = 0.75f,
            color = new Color(1f, 1f, 1f)
        });
        // Index 7 is the first entry with a non-zero bright, 0.03. Every earlier entry has bright
        // 0 and differs only in saturation and hue.
        list.Add(new ColorConfig
        {
            bright = 0.03f,
            saturation = 0.36f,
            hue = 0.76f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0.511f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0.614f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0.45f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.05f,
            saturation = 0.36f,
            hue = 0.34f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0.267f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0.08f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.03f,
            saturation = 0.28f,
            hue = 0.06f,
            color = new Color(1f, 1f, 1f)
        });
        // Index 15 opens the first zero-saturation run, 15–18. It is also the first entry with all
        // three values at 0, a triple repeated at indices 123 and 141.
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0f,
            hue = 0f,
            color = new Color(1f, 1f, 1f)
        });
        // Index 16 is where bright first goes negative, at -0.24. Negative bright occurs both
        // inside zero-saturation runs (-0.64 at index 17) and among saturated entries (-0.04 at
        // index 29).
        list.Add(new ColorConfig
        {
            bright = -0.24f,
            saturation = 0f,
            hue = 0.671f,
            color = new Color(1f, 1f, 1f)
        });
        // Index 17 has hue 0.67, which differs from index 16's 0.671 by only 0.001, while its
        // bright is 0.4 lower.
        list.Add(new ColorConfig
        {
            bright = -0.64f,
            saturation = 0f,
            hue = 0.67f,
            color = new Color(1f, 1f, 1f)
        });
        // Index 18 closes the first run of four zero-saturation entries. Index 19 returns to
        // saturation 0.5.
        list.Add(new ColorConfig
        {
            bright = 0.048f,
            saturation = 0f,
            hue = 0f,
            color = new Color(1f, 1f, 1f)
        });
        // Index 19 repeats index 3 value for value. Duplicates stay separate elements, so Count
        // includes both, and removing one leaves the other in place.
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.74f,
            hue = 0.91f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.67f,
            hue = 0.84f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.11f,
            saturation = 0.38f,
            hue = 0.83f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.86f,
            hue = 0.8f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.16f,
            saturation = 0.19f,
            hue = 0.6f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.34f,
            hue = 0.6f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.65f,
            hue = 0.37f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.1f,
            saturation = 0.44f,
            hue = 0.43f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0.31f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = -0.04f,
            saturation = 0.44f,
            hue = 0.17f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0.09f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.36f,
            hue = 0.91f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.03f,
            saturation = 0.23f,
            hue = 0.88f,
            color = new Color(1f, 1f, 1f)
        });
        // Index 33 opens the second zero-saturation run, 33–36, 18 places after the run at 15–18.
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0f,
            hue = 0.375f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0f,
            hue = 0.568f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = -0.61f,
            saturation = 0f,
            hue = 0.54f,
            color = new Color(1f, 1f, 1f)
        });
        // Index 36 pairs bright 0.272 with saturation 0, the same pair as index 54, but the hues
        // differ: 0.898 here and 0.636 there.
        list.Add(new ColorConfig
        {
            bright = 0.272f,
            saturation = 0f,
            hue = 0.898f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.11f,
            saturation = 0.74f,
            hue = 0.88f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.71f,
            hue = 0.84f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.87f,
            hue = 0.75f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.06f,
            saturation = 0.43f,
            hue = 0.74f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.72f,
            hue = 0.7f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.112f,
            saturation = 0.358f,
            hue = 0.511f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0.51f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.73f,
            hue = 0.27f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0.34f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0.24f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0.12f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0.938f,
            color = new Color(1f, 1f, 1f)
        });
        // Indices 49 and 50 share saturation 0.312 and hue 0.796 and differ only in bright: 0 here
        // and -0.16 in the next entry.
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.312f,
            hue = 0.796f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = -0.16f,
            saturation = 0.312f,
            hue = 0.796f,
            color = new Color(1f, 1f, 1f)
        });
        // Index 51 opens the third zero-saturation run, 51–54, keeping the 18-step spacing (33 +
        // 18).
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0f,
            hue = 0.08f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0f,
            hue = 0.438f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = -0.48f,
            saturation = 0f,
            hue = 0.71f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.272f,
            saturation = 0f,
            hue = 0.636f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.07f,
            saturation = 0.93f,
            hue = 0.59f,
            color = new Color(1f, 1f, 1f)
        });
        // Index 56 sets saturation to 1, the top of the table's 0-to-1 saturation range. Indices
        // 63 and 77 are the only other entries at 1.
        list.Add(new ColorConfig
        {
            bright = 0.16f,
            saturation = 1f,
            hue = 0.53f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.88f,
            hue = 0.47f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.07f,
            saturation = 0.31f,
            hue = 0.43f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.91f,
            hue = 0.42f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.42f,
            hue = 0.19f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0.17f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 1f,
            hue = 0.09f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0.94f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.65f,
            hue = 0.84f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.69f,
            hue = 0.72f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.01f,
            saturation = 0.19f,
            hue = 0.49f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = -0.176f,
            saturation = 0.358f,
            hue = 0.489f,
            color = new Color(1f, 1f, 1f)
        });
        // Index 69 opens the fourth zero-saturation run, 69–72 (51 + 18).
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0f,
            hue = 0.02f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0f,
            hue = 0.42f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = -0.29f,
            saturation = 0f,
            hue = 0.13f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.208f,
            saturation = 0f,
            hue = 0.568f,
            color = new Color(1f, 1f, 1f)
        });
        // Index 73 has bright 0.3, the highest bright of any entry whose saturation is above zero.
        // Every larger bright value (0.37, 0.29, 0.272, 0.208) belongs to a zero-saturation entry.
        list.Add(new ColorConfig
        {
            bright = 0.3f,
            saturation = 0.81f,
            hue = 0.5f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.16f,
            saturation = 0.58f,
            hue = 0.47f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.13f,
            saturation = 0.93f,
            hue = 0.39f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.14f,
            saturation = 0.58f,
            hue = 0.41f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.19f,
            saturation = 1f,
            hue = 0.37f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.16f,
            saturation = 0.358f,
            hue = 0.165f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.048f,
            saturation = 0.415f,
            hue = 0.125f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.06f,
            saturation = 0.56f,
            hue = 0.93f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.08f,
            saturation = 0.62f,
            hue = 0.85f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.03f,
            saturation = 0.51f,
            hue = 0.74f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.32f,
            hue = 0.76f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.08f,
            saturation = 0.33f,
            hue = 0.44f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.01f,
            saturation = 0.22f,
            hue = 0.4f,
            color = new Color(1f, 1f, 1f)
        });
        // Index 87 opens the fifth zero-saturation run, 87–90. It is the only run opener with a
        // non-zero bright, 0.14; every other opener has bright 0.
        list.Add(new ColorConfig
        {
            bright = 0.14f,
            saturation = 0f,
            hue = 0.4f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0f,
            hue = 0.358f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = -0.59f,
            saturation = 0f,
            hue = 0f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.29f,
            saturation = 0f,
            hue = 0.34f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.14f,
            saturation = 0.56f,
            hue = 0.4f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.16f,
            saturation = 0.69f,
            hue = 0.32f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.11f,
            saturation = 0.9f,
            hue = 0.27f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.16f,
            saturation = 0.392f,
            hue = 0.233f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.16f,
            saturation = 0.68f,
            hue = 0.23f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0f,
            color = new Color(1f, 1f, 1f)
        });
        // Index 97 has hue 0.96, the same hue as indices 5 and 131, each with a different bright
        // and saturation. Hue alone does not pick out a single entry.
        list.Add(new ColorConfig
        {
            bright = 0.24f,
            saturation = 0.5f,
            hue = 0.96f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.24f,
            saturation = 0.358f,
            hue = 0.835f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.112f,
            saturation = 0.5f,
            hue = 0.864f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.11f,
            saturation = 0.5f,
            hue = 0.7f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.16f,
            saturation = 0.5f,
            hue = 0.59f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.112f,
            saturation = 0.5f,
            hue = 0.5f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.28f,
            saturation = 0.61f,
            hue = 0.29f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.16f,
            saturation = 0.28f,
            hue = 0.29f,
            color = new Color(1f, 1f, 1f)
        });
        // Index 105 opens the sixth zero-saturation run, 105–108 (87 + 18).
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0f,
            hue = 0.313f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0f,
            hue = 0.966f,
            color = new Color(1f, 1f, 1f)
        });
        // Index 107, the 108th Add, has the lowest bright in the table, exactly -1, the bottom of
        // the bright range.
        list.Add(new ColorConfig
        {
            bright = -1f,
            saturation = 0f,
            hue = 0f,
            color = new Color(1f, 1f, 1f)
        });
        // Index 108 has the highest bright, 0.37, closing the sixth run. With index 107 it bounds
        // bright to -1 through 0.37.
        list.Add(new ColorConfig
        {
            bright = 0.37f,
            saturation = 0f,
            hue = 0.26f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.65f,
            hue = 0.22f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.92f,
            hue = 0.17f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.08f,
            saturation = 0.8f,
            hue = 0.09f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.13f,
            saturation = 0.5f,
            hue = 0.07f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.83f,
            hue = 0.03f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.13f,
            saturation = 0.25f,
            hue = 0.89f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.19f,
            saturation = 0.42f,
            hue = 0.84f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.72f,
            hue = 0.63f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.44f,
            hue = 0.69f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0.55f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.08f,
            saturation = 0.51f,
            hue = 0.45f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.16f,
            saturation = 0.59f,
            hue = 0.32f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.09f,
            saturation = 0.432f,
            hue = 0.153f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.11f,
            saturation = 0.24f,
            hue = 0.14f,
            color = new Color(1f, 1f, 1f)
        });
        // Index 123 opens the seventh zero-saturation run, 123–126, and is the second entry with
        // all values at 0, after index 15.
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0f,
            hue = 0f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0f,
            hue = 0.807f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = -0.35f,
            saturation = 0f,
            hue = 0.75f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.06f,
            saturation = 0f,
            hue = 0.16f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0.12f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0.07f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0.12f,
            saturation = 0.25f,
            hue = 0.02f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0.96f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = -0.06f,
            saturation = 0.17f,
            hue = 0.83f,
            color = new Color(1f, 1f, 1f)
        });
        // Index 133 sets bright -0.28, the lowest bright among entries whose saturation is above
        // zero. Lower values such as -0.29 and -1 occur only where saturation is 0.
        list.Add(new ColorConfig
        {
            bright = -0.28f,
            saturation = 0.5f,
            hue = 0.77f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.3f,
            hue = 0.53f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = -0.08f,
            saturation = 0.46f,
            hue = 0.56f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.31f,
            hue = 0.47f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = -0.08f,
            saturation = 0.5f,
            hue = 0.35f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0.21f,
            color = new Color(1f, 1f, 1f)
        });
        // Indices 139 and 140 pair a negative bright with hue 0. Index 139's saturation, 0.14, is
        // the smallest non-zero saturation in the table.
        list.Add(new ColorConfig
        {
            bright = -0.08f,
            saturation = 0.14f,
            hue = 0f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = -0.2f,
            saturation = 0.24f,
            hue = 0f,
            color = new Color(1f, 1f, 1f)
        });
        // Index 141 opens the last zero-saturation run. It holds only three entries, 141–143,
        // because the element at 144 has saturation 0.5.
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0f,
            hue = 0f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0f,
            hue = 0.64f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = -0.11f,
            saturation = 0f,
            hue = 0.67f,
            color = new Color(1f, 1f, 1f)
        });
        // From index 144 to the end, 18 consecutive entries are identical: bright 0, saturation
        // 0.5, hue 0, white. They count toward the 162 and keep indices 144–161 valid, so removing
        // them lowers Count to 144.
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0f,
            color = new Color(1f, 1f, 1f)
        });
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0f,
            color = new Color(1f, 1f, 1f)
        });
        // Index 161, the 162nd and final Add, is the highest valid index into the returned list.
        list.Add(new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0f,
            color = new Color(1f, 1f, 1f)
        });
        // Returns the list built during this call. It is never null and always holds 162 elements,
        // and the method keeps no reference to it, so the caller is its only holder.
        return list;
    }
}
