/*
 * Builds a fixed table of records for the Texturizer component: one method creates an empty list,
 * appends 486 ColorConfig objects that each set a bright, saturation and hue number plus a
 * UnityEngine.Color, and returns the list. Nothing is read from the component, from its fields or
 * from outside, so each call yields the same values in the same order, as newly made objects. No
 * entry carries a key or a name. Its position in the list is the only thing that sets it apart,
 * and several positions hold identical values. This part of the partial class adds no fields and
 * keeps no state between calls.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class Texturizer : MonoBehaviour
{
    /// <summary>
    /// Takes no arguments and reads no instance state, so the literals below fully decide its
    /// result. No access modifier is given inside a class, so the method is private, and only
    /// members of Texturizer in any of its partial parts can call it. Nothing is cached: every call
    /// allocates a new list and a new ColorConfig for each of the 486 entries. A caller that needs
    /// the table more than once can keep the returned list instead of calling again. The return
    /// type spells the nested type as Texturizer.ColorConfig while the body uses ColorConfig;
    /// inside the class both resolve to the same type.
    /// </summary>
    List<Texturizer.ColorConfig> GetBaseSchemas()
    {
        // The list starts with no reserved capacity, so List<T> grows its backing array as entries
        // arrive. The first Add gives it 4 slots, and it then doubles to 8, 16, 32, 64, 128, 256
        // and finally 512 when the 257th entry is added. That leaves 26 spare slots after the 486
        // added here. Passing a capacity to the constructor would skip those regrowths without
        // changing the contents. The list is a local, so no other code can reach it before the
        // return at the end.
        var colorConfigs = new List<Texturizer.ColorConfig>();

        // Index 0. Every entry follows the same pattern. A parameterless ColorConfig construction
        // is followed by an object initializer that assigns bright, saturation, hue and color in
        // that order, so any member not named keeps whatever value ColorConfig itself gives it.
        // The three-argument UnityEngine.Color constructor sets r, g and b and fixes alpha at 1,
        // so every colour in the table is fully opaque. Here all three channels are 1, the colour
        // that most entries in the table use.
        colorConfigs.Add(new ColorConfig(){ bright = 0.176f, saturation = 0f, hue = 0.167f, color = new UnityEngine.Color(1f, 1f, 1f) });
        // Index 1. Compared with index 0, bright rises from 0.176 to 0.23 and hue from 0.167 to
        // 0.18, and the colour is no longer white: r = 1, g = 0.84, b = 0.17, with alpha 1. Every
        // colour channel in the table lies between 0 and 1 inclusive, the ordinary range for
        // UnityEngine.Color, so no entry depends on out-of-range channel values.
        colorConfigs.Add(new ColorConfig(){ bright = 0.23f, saturation = 0f, hue = 0.18f, color = new UnityEngine.Color(1f, 0.84f, 0.17f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.18f, saturation = 0.42f, hue = 0.1f, color = new UnityEngine.Color(1f, 1f, 1f) });
        // Index 3 is the first appearance of the most repeated entry in the table: bright 0,
        // saturation 0.5, hue 0 and a white colour. The same four values come back at many
        // scattered positions and then fill the last 54 slots without a break. Entries are told
        // apart only by position, so each copy still sits at its own index as a separate object.
        // Changing one of them at run time leaves the others untouched.
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        // Index 4 has one of the largest bright values, 0.9, and pairs a small nonzero saturation
        // of 0.1 with a tinted colour, so a tinted colour and a nonzero saturation can occur in
        // the same entry. Across all 486 entries bright runs from -0.897 to 1.019. Code that reads
        // these records therefore cannot assume the value is non-negative or at most 1.
        colorConfigs.Add(new ColorConfig(){ bright = 0.9f, saturation = 0.1f, hue = 0.98f, color = new UnityEngine.Color(1f, 0.84f, 0.82f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.3f, saturation = 0.38f, hue = 0.95f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.49f, saturation = 0.17f, hue = 0.8f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.2f, saturation = 0.24f, hue = 0.8f, color = new UnityEngine.Color(1f, 1f, 1f) });
        // Index 8 sets saturation to 0 and carries the colour (0, 0.75, 0.86). Index 80 has
        // exactly the same colour channels but a different bright (0.53 against 0.46) and hue
        // (0.09 against 0.23). Matching on colour alone therefore does not pick out a single
        // entry.
        colorConfigs.Add(new ColorConfig(){ bright = 0.46f, saturation = 0f, hue = 0.23f, color = new UnityEngine.Color(0f, 0.75f, 0.86f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.35f, hue = 0.6f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.53f, saturation = 0f, hue = 0.1f, color = new UnityEngine.Color(0.34f, 0.84f, 0.76f) });
        // Index 11 shares bright 0.53 and saturation 0 with index 10. It differs from that entry
        // only by 0.01 in hue and by its colour. Neighbouring entries that differ in just one or
        // two members are common in the table, and editing the wrong one of a near-identical pair
        // raises no error. When changing a value, confirm that the edited line sits at the
        // intended index.
        colorConfigs.Add(new ColorConfig(){ bright = 0.53f, saturation = 0f, hue = 0.09f, color = new UnityEngine.Color(0f, 0.62f, 0f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.42f, hue = 0.26f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.04f, saturation = 0.27f, hue = 0.08f, color = new UnityEngine.Color(1f, 0.85f, 0.76f) });
        // Index 14 is the first entry with a negative bright, -0.28. Negative, zero and positive
        // bright values are mixed all through the list, and the same goes for saturation, hue and
        // colour. Nothing is sorted, so no search over the list can rely on ordered values.
        colorConfigs.Add(new ColorConfig(){ bright = -0.28f, saturation = 0.23f, hue = 0.07f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.378f, saturation = 0f, hue = 0.071f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.099f, saturation = 0f, hue = 0.071f, color = new UnityEngine.Color(1f, 1f, 1f) });
        // Index 17 uses hue 1 exactly, and other entries use hue 0 exactly, so hue covers both
        // ends of the range 0 to 1 across the table. A range check applied to these values must
        // include both endpoints, or it will reject entries that are present here. The entry also
        // mixes three-decimal literals (-0.487, 0.088) with the two-decimal style used in many
        // other lines.
        colorConfigs.Add(new ColorConfig(){ bright = -0.487f, saturation = 0.088f, hue = 1f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.22f, saturation = 0f, hue = 0.185f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.16f, saturation = 0.5f, hue = 0.14f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.13f, saturation = 0.37f, hue = 0.09f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.75f, saturation = 0.1f, hue = 0.99f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.52f, saturation = 0.28f, hue = 0.97f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.63f, saturation = 0.14f, hue = 0.81f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.48f, saturation = 0.13f, hue = 0.79f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.22f, saturation = 0.27f, hue = 0.53f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.4f, saturation = 0.17f, hue = 0.63f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.12f, saturation = 0.26f, hue = 0.48f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.01f, saturation = 0.24f, hue = 0.34f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.12f, saturation = 0.32f, hue = 0.24f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.29f, hue = 0.07f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.14f, saturation = 0.226f, hue = 0.071f, color = new UnityEngine.Color(1f, 1f, 1f) });
        // Index 33 sets bright and saturation to 0 with a white colour, so hue 0.167 is its only
        // nonzero number. Index 34 below has the same shape with hue 0.082. Some entries of this
        // shape recur exactly: indices 322 and 375 both hold hue 0.117 with bright and saturation
        // at zero and a white colour.
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0f, hue = 0.167f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0f, hue = 0.082f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.16f, saturation = 0.04f, hue = 1f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.17f, saturation = 0f, hue = 0.085f, color = new UnityEngine.Color(1f, 1f, 1f) });
        // Index 37 (bright 0, saturation 0.5, hue 0.08, white) is repeated exactly at index 362.
        // It differs from the most repeated entry only in hue. The two positions get two separate
        // objects, so equal values here never mean a shared instance.
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0.08f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0.907f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.62f, saturation = 0.15f, hue = 0.93f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.46f, saturation = 0.34f, hue = 0.89f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.39f, saturation = 0.15f, hue = 0.75f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.32f, saturation = 0.2f, hue = 0.7f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.56f, hue = 0.44f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.2f, saturation = 0.25f, hue = 0.53f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.12f, saturation = 0.31f, hue = 0.41f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.02f, saturation = 0.34f, hue = 0.26f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.1f, saturation = 0.32f, hue = 0.17f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.29f, hue = 0.98f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.27f, saturation = 0.26f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0f, hue = 0.053f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0f, hue = 0.764f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.23f, saturation = 0.06f, hue = 0.89f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.226f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0.95f, color = new UnityEngine.Color(1f, 1f, 1f) });
        // Index 57 starts a short stretch with saturation 0 and a tinted colour, and white colours
        // with nonzero saturation follow soon after. The table switches between these two shapes
        // many times rather than grouping them. Tinted colours here are written to two decimals,
        // for example (0.79, 0.02, 0.09), and each is stored as the nearest float rather than
        // exactly.
        colorConfigs.Add(new ColorConfig(){ bright = 0.33f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(0.79f, 0.02f, 0.09f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.62f, saturation = 0.14f, hue = 0.89f, color = new UnityEngine.Color(0.98f, 0.89f, 0.94f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.07f, saturation = 0.38f, hue = 0.82f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.13f, saturation = 0.16f, hue = 0.65f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.13f, saturation = 0.23f, hue = 0.67f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.05f, saturation = 0.299f, hue = 0.441f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.21f, saturation = 0.29f, hue = 0.47f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.237f, hue = 0.356f, color = new UnityEngine.Color(1f, 1f, 1f) });
        // Indices 65 to 68 all use saturation 0 and hue 0, so only bright and colour vary; bright
        // steps through -0.02, 0.26, 0.27 and 0.39. Such runs have no visible boundary in the
        // code. Inserting a line inside one shifts every later index by one, all the way through
        // the 54-entry tail.
        colorConfigs.Add(new ColorConfig(){ bright = -0.02f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(0.05f, 0.75f, 0f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.26f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(0.46f, 0.83f, 0.17f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.27f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(0.61f, 0.25f, 0f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.39f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(0.31f, 0.2f, 0.14f) });
        // Indices 69 to 72 keep saturation and hue at 0 and a white colour except at index 71, and
        // step bright through -0.209, -0.418, -0.766 and 0.919. This is one of the widest swings
        // in bright between neighbouring entries. Index 71 is also one of only two entries with
        // bright below -0.7.
        colorConfigs.Add(new ColorConfig(){ bright = -0.209f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.418f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        // Index 71 writes its colour to seven decimals, (0.5765295, 0.5694717, 0.5447692). A float
        // literal keeps about seven significant digits, so these digits are held essentially as
        // given, and adding more would not add precision. Rounding them to two decimals would
        // change each channel by up to 0.005.
        colorConfigs.Add(new ColorConfig(){ bright = -0.766f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(0.5765295f, 0.5694717f, 0.5447692f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.919f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.617f, saturation = 0f, hue = 0.054f, color = new UnityEngine.Color(1f, 0.6383488f, 0.01773751f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.23f, saturation = 0f, hue = 0.11f, color = new UnityEngine.Color(1f, 0.51f, 0f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.48f, saturation = 0f, hue = 0.09f, color = new UnityEngine.Color(0.75f, 0.03f, 0.09f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.4f, saturation = 0f, hue = 0.12f, color = new UnityEngine.Color(1f, 0.51f, 0.54f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.51f, saturation = 0f, hue = 0.05f, color = new UnityEngine.Color(0.88f, 0.22f, 0.44f) });
        // Index 78 holds bright 0.53, saturation 0, hue 0.12 and colour (0.65, 0.4, 0.82), and the
        // next entry, index 79, repeats every one of those values. Both stay in the list as
        // separate objects at separate positions. Removing either one moves every later entry down
        // by one index, so it changes the table rather than just dropping a copy.
        colorConfigs.Add(new ColorConfig(){ bright = 0.53f, saturation = 0f, hue = 0.12f, color = new UnityEngine.Color(0.65f, 0.4f, 0.82f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.53f, saturation = 0f, hue = 0.12f, color = new UnityEngine.Color(0.65f, 0.4f, 0.82f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.53f, saturation = 0f, hue = 0.09f, color = new UnityEngine.Color(0f, 0.75f, 0.86f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.58f, saturation = 0f, hue = 0.11f, color = new UnityEngine.Color(0.09f, 0.34f, 0.6f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.52f, saturation = 0f, hue = 0.15f, color = new UnityEngine.Color(0.34f, 0.84f, 0.76f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.12f, saturation = 0f, hue = 0.12f, color = new UnityEngine.Color(0f, 0.84f, 0f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.44f, saturation = 0f, hue = 0.12f, color = new UnityEngine.Color(0.46f, 0.77f, 0.17f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        // Index 86 uses the colour (0.31, 0.2, 0.14) with bright 0.68. The same colour appears at
        // indices 68, 122, 158 and 266 with bright 0.39, 0.52, 0.89 and 0.05, so one colour is
        // reused with varying numbers. Equal colours do not imply equal entries.
        colorConfigs.Add(new ColorConfig(){ bright = 0.68f, saturation = 0f, hue = 0.09f, color = new UnityEngine.Color(0.31f, 0.2f, 0.14f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.18f, saturation = 0f, hue = 0.149f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.01f, saturation = 0f, hue = 0.149f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.11f, saturation = 0f, hue = 0.814f, color = new UnityEngine.Color(1f, 1f, 1f) });
        // Index 90 has bright 1.019, the largest value in the table and the only one above 1. The
        // smallest, -0.897, is at index 341. Any clamp of bright to the range 0 to 1 or -1 to 1
        // would alter this entry, which makes it a useful case to test after changes.
        colorConfigs.Add(new ColorConfig(){ bright = 1.019f, saturation = 0f, hue = 0.563f, color = new UnityEngine.Color(1f, 1f, 1f) });
        // Indices 91 and 92 pair high saturations, 0.5 and 0.433, with colours whose red and blue
        // channels are 1 and whose green is just under 0.8, written to seven decimals. Compared
        // with the white entries around them, only green is lowered, by about 0.21 and 0.20.
        colorConfigs.Add(new ColorConfig(){ bright = 0.302f, saturation = 0.5f, hue = 0.147f, color = new UnityEngine.Color(1f, 0.790153f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.352f, saturation = 0.433f, hue = 0.089f, color = new UnityEngine.Color(1f, 0.7990827f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.65f, saturation = 0.14f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.26f, saturation = 0.34f, hue = 0.96f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.49f, saturation = 0.12f, hue = 0.8f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.49f, saturation = 0.18f, hue = 0.78f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.35f, saturation = 0.29f, hue = 0.54f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.1f, saturation = 0.23f, hue = 0.61f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.18f, saturation = 0.19f, hue = 0.47f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.16f, saturation = 0.34f, hue = 0.33f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.05f, saturation = 0.39f, hue = 0.26f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.04f, saturation = 0.33f, hue = 0.05f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.13f, saturation = 0.06f, hue = 0.04f, color = new UnityEngine.Color(1f, 0.83f, 0.74f) });
        // Indices 105 to 107 set bright and saturation to 0 with a white colour and differ only in
        // hue: 0.196, 0.1 and 0.71. The first of these is repeated exactly at index 357. Those two
        // positions have identical values but are created as separate objects.
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0f, hue = 0.196f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0f, hue = 0.1f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0f, hue = 0.71f, color = new UnityEngine.Color(1f, 1f, 1f) });
        // Indices 108 to 122 all use hue between 0.73 and 0.75, except index 119, which holds the
        // repeated bright 0, saturation 0.5, hue 0 entry. Within the run saturation is 0 except at
        // index 116 (0.06), bright ranges from 0.25 to 0.6, and each entry has its own colour.
        // Index 119 shows that similar entries are not guaranteed to sit in one contiguous block.
        colorConfigs.Add(new ColorConfig(){ bright = 0.25f, saturation = 0f, hue = 0.74f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.36f, saturation = 0f, hue = 0.74f, color = new UnityEngine.Color(1f, 0.84f, 0.18f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.33f, saturation = 0f, hue = 0.75f, color = new UnityEngine.Color(1f, 0.61f, 0.17f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.56f, saturation = 0f, hue = 0.73f, color = new UnityEngine.Color(0.79f, 0.03f, 0.09f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.36f, saturation = 0f, hue = 0.75f, color = new UnityEngine.Color(1f, 0.59f, 0.59f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.28f, saturation = 0f, hue = 0.74f, color = new UnityEngine.Color(1f, 0.06f, 0.44f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.51f, saturation = 0f, hue = 0.74f, color = new UnityEngine.Color(0.65f, 0.41f, 0.82f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.46f, saturation = 0f, hue = 0.74f, color = new UnityEngine.Color(0.5f, 0.22f, 0.63f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.6f, saturation = 0.06f, hue = 0.74f, color = new UnityEngine.Color(0f, 0.69f, 0.86f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.57f, saturation = 0f, hue = 0.74f, color = new UnityEngine.Color(0.09f, 0.34f, 0.59f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.39f, saturation = 0f, hue = 0.74f, color = new UnityEngine.Color(0.34f, 0.84f, 0.75f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.38f, saturation = 0f, hue = 0.74f, color = new UnityEngine.Color(0.46f, 0.83f, 0.16f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.39f, saturation = 0f, hue = 0.74f, color = new UnityEngine.Color(0.54f, 0.29f, 0.16f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.52f, saturation = 0f, hue = 0.74f, color = new UnityEngine.Color(0.31f, 0.2f, 0.14f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.203f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.09f, saturation = 0f, hue = 0.95f, color = new UnityEngine.Color(0.51f, 0.78f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0f, hue = 0.37f, color = new UnityEngine.Color(1f, 1f, 1f) });
        // Indices 126 to 141 use hue between 0.57 and 0.65, all with saturation 0 and with bright
        // mostly around 0.2, so they differ mainly by colour. For example, indices 127 and 128
        // share bright 0.2 and hue 0.62 and differ only in green, 0.83 against 0.6.
        colorConfigs.Add(new ColorConfig(){ bright = 0.21f, saturation = 0f, hue = 0.57f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.2f, saturation = 0f, hue = 0.62f, color = new UnityEngine.Color(1f, 0.83f, 0.18f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.2f, saturation = 0f, hue = 0.62f, color = new UnityEngine.Color(1f, 0.6f, 0.18f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.31f, saturation = 0f, hue = 0.62f, color = new UnityEngine.Color(0.78f, 0.02f, 0.09f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.2f, saturation = 0f, hue = 0.65f, color = new UnityEngine.Color(1f, 0.59f, 0.59f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.21f, saturation = 0f, hue = 0.62f, color = new UnityEngine.Color(1f, 0.07f, 0.43f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.21f, saturation = 0f, hue = 0.62f, color = new UnityEngine.Color(0.65f, 0.4f, 0.81f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.2f, saturation = 0f, hue = 0.62f, color = new UnityEngine.Color(0.5f, 0.22f, 0.63f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.2f, saturation = 0f, hue = 0.62f, color = new UnityEngine.Color(0f, 0.74f, 0.86f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.26f, saturation = 0f, hue = 0.62f, color = new UnityEngine.Color(0.28f, 0.46f, 0.74f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.21f, saturation = 0f, hue = 0.62f, color = new UnityEngine.Color(0.35f, 0.84f, 0.76f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.2f, saturation = 0f, hue = 0.6f, color = new UnityEngine.Color(0.23f, 0.65f, 0.27f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.2f, saturation = 0f, hue = 0.6f, color = new UnityEngine.Color(0.54f, 0.83f, 0.16f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.25f, saturation = 0f, hue = 0.6f, color = new UnityEngine.Color(0.66f, 0.39f, 0.22f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.24f, saturation = 0f, hue = 0.6f, color = new UnityEngine.Color(0.54f, 0.33f, 0.23f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.09f, saturation = 0f, hue = 0.57f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.17f, saturation = 0f, hue = 0.6f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.176f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        // Indices 145 and 146 share bright 0.31, saturation 0 and hue 0 and differ only in green,
        // 0.83 against 0.6. Similar pairs, a higher green followed by a green of 0.6, also appear
        // at indices 163 and 164 (bright 0.19, hue 0.67) and at 199 and 200 (bright 0.41 and 0.37,
        // hue 0).
        colorConfigs.Add(new ColorConfig(){ bright = 0.31f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(1f, 0.83f, 0.17f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.31f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(1f, 0.6f, 0.17f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.01f, saturation = 0.5f, hue = 0.78f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.44f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(1f, 0.59f, 0.59f) });
        // Index 149 pairs saturation 0.5 with a colour that lowers only blue, to 0.89. Index 147,
        // two entries earlier, has the same bright 0.01 and saturation 0.5 but a white colour and
        // hue 0.78 instead of 0.69.
        colorConfigs.Add(new ColorConfig(){ bright = 0.01f, saturation = 0.5f, hue = 0.69f, color = new UnityEngine.Color(1f, 1f, 0.89f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.4f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(0.64f, 0.4f, 0.82f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.59f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(0.5f, 0.22f, 0.62f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.01f, saturation = 0.24f, hue = 0.3f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.01f, saturation = 0.2f, hue = 0.37f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.31f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(0.34f, 0.83f, 0.76f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.31f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(0f, 0.62f, 0.15f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.63f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(0.53f, 0.29f, 0.16f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.89f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(0.31f, 0.2f, 0.14f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.1f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.34f, saturation = 0.2f, hue = 0.34f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.7f, saturation = 0f, hue = 0.23f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.13f, saturation = 0f, hue = 0.651f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.19f, saturation = 0f, hue = 0.67f, color = new UnityEngine.Color(1f, 0.75f, 0.18f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.19f, saturation = 0f, hue = 0.67f, color = new UnityEngine.Color(1f, 0.6f, 0.17f) });
        // From index 165 to 172, most entries give bright to three decimals and the colour to
        // seven, for example (1, 0.03122192, 0.07805479), while much of the table uses two
        // decimals. Precision differs from entry to entry. Reformatting these literals to two
        // decimals would shift their bright and colour values by up to 0.005 each.
        colorConfigs.Add(new ColorConfig(){ bright = 0.205f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(1f, 0.03122192f, 0.07805479f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.587f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(1f, 0.4952458f, 0.5264677f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.56f, saturation = 0f, hue = 0.02f, color = new UnityEngine.Color(0.8806995f, 0.06050884f, 0.4333228f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.429f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(0.6494263f, 0.4040248f, 0.8146968f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.452f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(0.4991805f, 0.2237297f, 0.6243854f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0.078f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.588f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(0.3438475f, 0.8409327f, 0.7663699f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.1f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(0f, 1f, 0f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.34f, hue = 0.718f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.7f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(0.54f, 0.29f, 0.16f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.88f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(0.3f, 0.2f, 0.14f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0f, hue = 0.75f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0f, hue = 0.32f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.15f, saturation = 0f, hue = 0.149f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0f, hue = 0.647f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0.594f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0.56f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0.46f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.28f, saturation = 0f, hue = 0.67f, color = new UnityEngine.Color(1f, 0.59f, 0.59f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.22f, saturation = 0.3f, hue = 0.4f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.13f, saturation = 0f, hue = 0.56f, color = new UnityEngine.Color(0.67f, 0.41f, 0.81f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.23f, hue = 0.22f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0.046f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.21f, hue = 0.94f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.11f, saturation = 0f, hue = 0.55f, color = new UnityEngine.Color(0.15f, 0.64f, 0.15f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0.665f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.22f, hue = 0.51f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.08f, hue = 0.47f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0f, hue = 0.56f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0f, hue = 0.52f, color = new UnityEngine.Color(1f, 1f, 1f) });
        // Index 197 has a colour with three equal channels of 0.38, unlike the white entries,
        // whose equal channels are all 1. It is paired with a negative bright of -0.58 and
        // saturation 0.
        colorConfigs.Add(new ColorConfig(){ bright = -0.58f, saturation = 0f, hue = 0.55f, color = new UnityEngine.Color(0.38f, 0.38f, 0.38f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.13f, saturation = 0f, hue = 0.455f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.41f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(1f, 0.85f, 0.17f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.37f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(1f, 0.6f, 0.17f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.66f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(0.79f, 0.02f, 0.09f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.46f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(1f, 0.07f, 0.43f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.47f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(0.66f, 0.4f, 0.81f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.46f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(0.5f, 0.22f, 0.63f) });
        // Indices 206 to 208 combine negative bright values with some of the highest saturations:
        // -0.11 with 0.58, -0.32 with 1, and -0.26 with 0.53. Saturation in the table stays within
        // 0 to 1. Index 207 is one of several entries that sit exactly at 1.
        colorConfigs.Add(new ColorConfig(){ bright = -0.11f, saturation = 0.58f, hue = 0.54f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.32f, saturation = 1f, hue = 0.62f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.26f, saturation = 0.53f, hue = 0.49f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.27f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(0f, 0.89f, 0f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.55f, saturation = 0f, hue = 0.54f, color = new UnityEngine.Color(0.53f, 0.69f, 0.17f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.63f, saturation = 0f, hue = 0.02f, color = new UnityEngine.Color(0.54f, 0.29f, 0.16f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.85f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(0.31f, 0.2f, 0.15f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.03f, saturation = 0f, hue = 0.65f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.1f, saturation = 0f, hue = 0.7f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.451f, saturation = 0f, hue = 0.64f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.401f, saturation = 0f, hue = 0.121f, color = new UnityEngine.Color(1f, 1f, 1f) });
        // Indices 217 to 228 keep saturation 0 and hue between 0.09 and 0.14, and each carries a
        // different tinted colour. Bright stays between 0.48 and 0.63, except index 227 at 0.33.
        // Indices 223 and 224 share bright 0.6 and hue 0.13 and differ only in colour, (0.5, 0.22,
        // 0.63) against (0, 0.74, 0.87).
        colorConfigs.Add(new ColorConfig(){ bright = 0.48f, saturation = 0f, hue = 0.1f, color = new UnityEngine.Color(1f, 0.83f, 0.18f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.53f, saturation = 0f, hue = 0.12f, color = new UnityEngine.Color(1f, 0.6f, 0.17f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.63f, saturation = 0f, hue = 0.09f, color = new UnityEngine.Color(0.78f, 0.03f, 0.08f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.58f, saturation = 0f, hue = 0.13f, color = new UnityEngine.Color(1f, 0.59f, 0.59f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.56f, saturation = 0f, hue = 0.11f, color = new UnityEngine.Color(0.88f, 0.06f, 0.44f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.61f, saturation = 0f, hue = 0.14f, color = new UnityEngine.Color(0.65f, 0.41f, 0.81f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.6f, saturation = 0f, hue = 0.13f, color = new UnityEngine.Color(0.5f, 0.22f, 0.63f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.6f, saturation = 0f, hue = 0.13f, color = new UnityEngine.Color(0f, 0.74f, 0.87f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.62f, saturation = 0f, hue = 0.13f, color = new UnityEngine.Color(0.24f, 0.35f, 0.55f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.53f, saturation = 0f, hue = 0.13f, color = new UnityEngine.Color(0.34f, 0.84f, 0.76f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.33f, saturation = 0f, hue = 0.13f, color = new UnityEngine.Color(0f, 0.69f, 0f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.59f, saturation = 0f, hue = 0.13f, color = new UnityEngine.Color(0.46f, 0.83f, 0.17f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.16f, saturation = 0.34f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.24f, saturation = 0f, hue = 0.11f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0f, hue = 0.142f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.28f, saturation = 0f, hue = 0.57f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.351f, saturation = 0f, hue = 0.558f, color = new UnityEngine.Color(1f, 1f, 1f) });
        // Indices 235 to 242 hold saturations between 0.29 and 1, several well above the 0.5 of
        // the repeated entry. Their hues mostly fall from 0.56 to 0.15, then go to 0.19 and 0.91.
        // Index 235 is the only one in that stretch with a tinted colour, (1, 0.84, 0.68). After
        // one repeated entry, indices 244 to 248 continue with saturations from 0.43 to 0.8.
        colorConfigs.Add(new ColorConfig(){ bright = 0.37f, saturation = 0.59f, hue = 0.56f, color = new UnityEngine.Color(1f, 0.84f, 0.68f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.33f, saturation = 0.87f, hue = 0.47f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.05f, saturation = 1f, hue = 0.39f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.54f, saturation = 0.29f, hue = 0.4f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.18f, saturation = 0.89f, hue = 0.34f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.31f, saturation = 0.4f, hue = 0.15f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.06f, saturation = 0.5f, hue = 0.19f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.33f, saturation = 0.57f, hue = 0.91f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.13f, saturation = 0.7f, hue = 0.86f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.77f, hue = 0.71f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.26f, saturation = 0.8f, hue = 0.63f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.61f, hue = 0.44f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.13f, saturation = 0.43f, hue = 0.43f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.24f, saturation = 0f, hue = 0.6f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0f, hue = 0.452f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.25f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        // Index 252 differs from the repeated bright 0, saturation 0.5, hue 0, white entry only in
        // bright, 0.01 instead of 0. An exact float comparison against that repeated value would
        // not match this entry.
        colorConfigs.Add(new ColorConfig(){ bright = 0.01f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        // Indices 253 to 266 mostly keep saturation 0 and hue 0 and vary bright only between -0.01
        // and 0.19, so colour is the main difference between them. The exceptions are index 254
        // with hue 1, index 255 with hue 0.08, and index 260, the only one in the run with
        // saturation 0.5.
        colorConfigs.Add(new ColorConfig(){ bright = 0.05f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(1f, 0.83f, 0.18f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.11f, saturation = 0f, hue = 1f, color = new UnityEngine.Color(1f, 0.59f, 0.22f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.08f, saturation = 0f, hue = 0.08f, color = new UnityEngine.Color(0.78f, 0.03f, 0.08f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.12f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(1f, 0.59f, 0.59f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.11f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(0.88f, 0.07f, 0.43f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.11f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(0.65f, 0.41f, 0.82f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.15f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(0.5f, 0.22f, 0.63f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.08f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(0f, 0.75f, 0.87f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.19f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(0.24f, 0.35f, 0.54f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.01f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(0.34f, 0.84f, 0.76f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.18f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(0f, 0.5f, 0f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.11f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(0.46f, 0.83f, 0.16f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.1f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(0.54f, 0.29f, 0.16f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.05f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(0.31f, 0.2f, 0.14f) });
        // Indices 267 to 269 have bright -0.26, -0.64 and -0.7, with saturation 0 and a white
        // colour; hue is 0 for the first two and 0.75 for the third. The value -0.7 also appears
        // at index 161. Only indices 71 and 341 have a lower bright.
        colorConfigs.Add(new ColorConfig(){ bright = -0.26f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.64f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.7f, saturation = 0f, hue = 0.75f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.15f, saturation = 0f, hue = 0.373f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.2f, saturation = 0f, hue = 0.39f, color = new UnityEngine.Color(1f, 0.82f, 0f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.23f, saturation = 0f, hue = 0.39f, color = new UnityEngine.Color(1f, 0.55f, 0f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.23f, saturation = 0f, hue = 0.94f, color = new UnityEngine.Color(1f, 0.15f, 0f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.12f, saturation = 0.56f, hue = 0.19f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.26f, saturation = 0f, hue = 0.29f, color = new UnityEngine.Color(0.91f, 0f, 0.42f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.29f, saturation = 0f, hue = 0.69f, color = new UnityEngine.Color(0.5f, 0.22f, 0.62f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.827f, hue = 0.743f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.38f, saturation = 0f, hue = 0.62f, color = new UnityEngine.Color(0.09f, 0.35f, 0.59f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.21f, saturation = 0f, hue = 0.34f, color = new UnityEngine.Color(0.34f, 0.83f, 0.77f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.2f, saturation = 0.65f, hue = 0.57f, color = new UnityEngine.Color(0f, 0.5f, 0f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.32f, saturation = 0f, hue = 0.69f, color = new UnityEngine.Color(0.46f, 0.84f, 0.17f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.42f, saturation = 0f, hue = 0.51f, color = new UnityEngine.Color(0.49f, 0.23f, 0.17f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.46f, saturation = 0f, hue = 0.28f, color = new UnityEngine.Color(0.26f, 0.15f, 0.11f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.2f, saturation = 0f, hue = 0.851f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.501f, saturation = 0f, hue = 0.167f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.301f, saturation = 0f, hue = 0.22f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.43f, saturation = 0f, hue = 0.22f, color = new UnityEngine.Color(1f, 0.79f, 0.01f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.33f, saturation = 0f, hue = 0.27f, color = new UnityEngine.Color(1f, 0.54f, 0.01f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.24f, saturation = 0f, hue = 0.23f, color = new UnityEngine.Color(0.97f, 0.17f, 0.1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.43f, saturation = 0f, hue = 0.22f, color = new UnityEngine.Color(0.97f, 0.51f, 0.53f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.43f, saturation = 0f, hue = 0.22f, color = new UnityEngine.Color(0.97f, 0f, 0.43f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.36f, saturation = 0f, hue = 0.38f, color = new UnityEngine.Color(0.51f, 0.22f, 0.62f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.32f, saturation = 0f, hue = 0.27f, color = new UnityEngine.Color(0.33f, 0.67f, 0.84f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.34f, saturation = 0f, hue = 0.27f, color = new UnityEngine.Color(0.08f, 0.35f, 0.6f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.26f, saturation = 0f, hue = 0.32f, color = new UnityEngine.Color(0.34f, 0.83f, 0.76f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.26f, saturation = 0f, hue = 0.31f, color = new UnityEngine.Color(0f, 0.51f, 0f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.4f, saturation = 0f, hue = 0.55f, color = new UnityEngine.Color(0.46f, 0.83f, 0.17f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.15f, saturation = 0f, hue = 0.544f, color = new UnityEngine.Color(0.8826761f, 0.5164835f, 0.3884939f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.75f, saturation = 0f, hue = 0.41f, color = new UnityEngine.Color(0.26f, 0.15f, 0.11f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.12f, saturation = 0f, hue = 0.164f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0f, hue = 0.174f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.16f, saturation = 0f, hue = 0.021f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.02f, saturation = 0f, hue = 0.274f, color = new UnityEngine.Color(1f, 1f, 1f) });
        // Indices 307 to 310 share bright 0.02, saturation 0 and hue 0.23 and differ only in green
        // and blue. Green is 0.58, 0.53, 0.18 and 0.6, and blue is 0.18, 0.18, 0.18 and 0.6. Four
        // consecutive entries with equal numbers make an edit to the wrong line easy to miss.
        colorConfigs.Add(new ColorConfig(){ bright = 0.02f, saturation = 0f, hue = 0.23f, color = new UnityEngine.Color(1f, 0.58f, 0.18f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.02f, saturation = 0f, hue = 0.23f, color = new UnityEngine.Color(1f, 0.53f, 0.18f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.02f, saturation = 0f, hue = 0.23f, color = new UnityEngine.Color(1f, 0.18f, 0.18f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.02f, saturation = 0f, hue = 0.23f, color = new UnityEngine.Color(1f, 0.6f, 0.6f) });
        // Index 311 differs from the repeated bright 0, saturation 0.5, hue 0 entry only by having
        // hue 1 instead of 0. As floats, 1 and 0 compare unequal, so an exact comparison treats
        // this as a different entry.
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 1f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.27f, saturation = 0f, hue = 0.22f, color = new UnityEngine.Color(0.65f, 0.4f, 0.81f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.27f, saturation = 0f, hue = 0.15f, color = new UnityEngine.Color(0.5f, 0.2f, 0.62f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.21f, saturation = 0f, hue = 0.59f, color = new UnityEngine.Color(0f, 0.74f, 0.86f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.8f, saturation = 0f, hue = 0.59f, color = new UnityEngine.Color(0.09f, 0.35f, 0.59f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.25f, hue = 0.53f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.21f, saturation = 0f, hue = 0.53f, color = new UnityEngine.Color(0f, 0.56f, 0f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.34f, hue = 0.31f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.17f, saturation = 0.16f, hue = 0.08f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.144f, hue = 0.096f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0f, hue = 0.203f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0f, hue = 0.117f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.12f, saturation = 0f, hue = 0.711f, color = new UnityEngine.Color(1f, 1f, 1f) });
        // Indices 324 to 338 write bright and hue to three decimals and most colours to seven. Hue
        // stays between 0.624 and 0.755, and saturation is 0 throughout, apart from the repeated
        // entry at index 328 with its 0.5. The run ends at index 338 with a slightly negative
        // bright of -0.015.
        colorConfigs.Add(new ColorConfig(){ bright = 0.587f, saturation = 0f, hue = 0.666f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.455f, saturation = 0f, hue = 0.708f, color = new UnityEngine.Color(1f, 0.776243f, 0.3027107f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.499f, saturation = 0f, hue = 0.676f, color = new UnityEngine.Color(1f, 0.4275983f, 0f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.66f, saturation = 0f, hue = 0.671f, color = new UnityEngine.Color(0.7918539f, 0f, 0f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.425f, saturation = 0f, hue = 0.698f, color = new UnityEngine.Color(0.8855197f, 0.06854629f, 0.4275983f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.733f, saturation = 0f, hue = 0.688f, color = new UnityEngine.Color(0.5752551f, 0.3599508f, 0.7232292f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.777f, saturation = 0f, hue = 0.687f, color = new UnityEngine.Color(0.4380056f, 0.1934339f, 0.5472823f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.719f, saturation = 0f, hue = 0.676f, color = new UnityEngine.Color(0f, 0.745021f, 0.8699087f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.513f, saturation = 0f, hue = 0.676f, color = new UnityEngine.Color(0.09302667f, 0.3599508f, 0.6097261f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.249f, saturation = 0f, hue = 0.718f, color = new UnityEngine.Color(0.4067837f, 1f, 0.9115379f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.327f, saturation = 0f, hue = 0.755f, color = new UnityEngine.Color(0f, 0.4991213f, 0f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.509f, saturation = 0f, hue = 0.624f, color = new UnityEngine.Color(0.4358283f, 0.7937163f, 0.1552147f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.536f, saturation = 0f, hue = 0.687f, color = new UnityEngine.Color(0.488508f, 0.2332734f, 0.1661373f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.015f, saturation = 0f, hue = 0.65f, color = new UnityEngine.Color(0.3986223f, 0.2352139f, 0.1720717f) });
        // Indices 339 to 341 keep saturation 0, a white colour and hue near 0.66, and step bright
        // down through 0, -0.367 and -0.897. The last of these is the smallest bright value in the
        // whole table.
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0f, hue = 0.661f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.367f, saturation = 0f, hue = 0.661f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.897f, saturation = 0f, hue = 0.671f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.08f, saturation = 0f, hue = 0.124f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.07f, saturation = 0.41f, hue = 0.07f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.02f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 0.9f, 0.86f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.04f, saturation = 0.56f, hue = 0.95f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.55f, saturation = 0.17f, hue = 0.94f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.05f, saturation = 0.51f, hue = 0.89f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.48f, saturation = 0.14f, hue = 0.73f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.16f, saturation = 0.19f, hue = 0.74f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.11f, saturation = 0.31f, hue = 0.48f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.11f, saturation = 0.3f, hue = 0.56f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.08f, saturation = 0.21f, hue = 0.41f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.28f, saturation = 0.36f, hue = 0.27f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.42f, hue = 0.2f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.22f, hue = 0.98f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0f, hue = 0.07f, color = new UnityEngine.Color(0.41f, 0.24f, 0.15f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0f, hue = 0.196f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0f, hue = 0.87f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.41f, saturation = 0f, hue = 0.61f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.15f, saturation = 0f, hue = 0.167f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.03f, saturation = 0.45f, hue = 0.14f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0.08f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.55f, saturation = 0.2f, hue = 1f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.45f, hue = 0.95f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.03f, saturation = 0.19f, hue = 0.8f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.03f, saturation = 0.26f, hue = 0.79f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.05f, saturation = 0.45f, hue = 0.55f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.18f, saturation = 0.32f, hue = 0.61f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.05f, saturation = 0.29f, hue = 0.49f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.14f, saturation = 0.29f, hue = 0.35f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0.27f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.02f, saturation = 0.14f, hue = 0.02f, color = new UnityEngine.Color(0.94f, 0.75f, 0.58f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.1f, saturation = 0f, hue = 0.1f, color = new UnityEngine.Color(0.44f, 0.27f, 0.18f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0f, hue = 0.117f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0f, hue = 0.79f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.46f, saturation = 0f, hue = 0.69f, color = new UnityEngine.Color(1f, 1f, 1f) });
        // Indices 378 to 391 pair bright values from 0.22 to 0.72 with saturations that are either
        // 0 or at least 0.75 (0.75, 0.92, 1 and 0.78 among them). Some of these also carry a
        // tinted colour, as index 379 does with (1, 0.84, 0.18) and saturation 0.75.
        colorConfigs.Add(new ColorConfig(){ bright = 0.6f, saturation = 0f, hue = 0.2f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.6f, saturation = 0.75f, hue = 0.13f, color = new UnityEngine.Color(1f, 0.84f, 0.18f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.72f, saturation = 0f, hue = 0.18f, color = new UnityEngine.Color(1f, 0.6f, 0.18f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.5f, saturation = 0f, hue = 0.18f, color = new UnityEngine.Color(0.82f, 0.03f, 0.1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.55f, saturation = 1f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.58f, saturation = 0f, hue = 0.13f, color = new UnityEngine.Color(1f, 0.07f, 0.43f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.48f, saturation = 0.92f, hue = 0.78f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.72f, saturation = 0f, hue = 0.16f, color = new UnityEngine.Color(0.5f, 0.22f, 0.63f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.68f, saturation = 0f, hue = 0.22f, color = new UnityEngine.Color(0f, 0.75f, 0.87f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.5f, saturation = 0f, hue = 0.16f, color = new UnityEngine.Color(0.09f, 0.34f, 0.59f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.48f, saturation = 1f, hue = 0.46f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.22f, saturation = 1f, hue = 0.32f, color = new UnityEngine.Color(0.76f, 1f, 0.61f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.5f, saturation = 1f, hue = 0.25f, color = new UnityEngine.Color(0.84f, 1f, 0.55f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.27f, saturation = 0.78f, hue = 0.02f, color = new UnityEngine.Color(0.75f, 0.59f, 0.48f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.39f, saturation = 0f, hue = 0.15f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.21f, saturation = 0f, hue = 0.73f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.07f, saturation = 0f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.23f, saturation = 0f, hue = 0.18f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.19f, saturation = 0.5f, hue = 0.14f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.11f, saturation = 0.58f, hue = 0.1f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.25f, saturation = 0f, hue = 0.18f, color = new UnityEngine.Color(1f, 0.58f, 0.59f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.04f, saturation = 0.5f, hue = 0.93f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.47f, saturation = 0.09f, hue = 0.82f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.24f, saturation = 0.2f, hue = 0.79f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.1f, saturation = 0.24f, hue = 0.53f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.21f, hue = 0.62f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.35f, hue = 0.48f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0f, hue = 0.18f, color = new UnityEngine.Color(0.18f, 0.74f, 0.21f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.1f, saturation = 0.37f, hue = 0.25f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.23f, hue = 0.04f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.1f, saturation = 0.15f, hue = 0.05f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0f, hue = 0.18f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0f, hue = 0.07f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.11f, saturation = 0f, hue = 0.73f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.25f, saturation = 0f, hue = 0.17f, color = new UnityEngine.Color(1f, 1f, 1f) });
        // Indices 415 and 416 pair saturations of 0.48 and 0.6 with colours that lower only green,
        // to 0.89 and 0.81, while red and blue stay at 1. That is the same shape as indices 91 and
        // 92, with different numbers.
        colorConfigs.Add(new ColorConfig(){ bright = 0.19f, saturation = 0.48f, hue = 0.15f, color = new UnityEngine.Color(1f, 0.89f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.09f, saturation = 0.6f, hue = 0.13f, color = new UnityEngine.Color(1f, 0.81f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.68f, saturation = 0f, hue = 0.12f, color = new UnityEngine.Color(1f, 0.58f, 0.59f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.54f, hue = 0.95f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.43f, saturation = 0f, hue = 0.22f, color = new UnityEngine.Color(0.65f, 0.41f, 0.8f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.27f, hue = 0.8f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.4f, hue = 0.55f, color = new UnityEngine.Color(1f, 1f, 1f) });
        // Index 423 keeps bright and saturation at 0, uses hue 0.19 and the colour (0.09, 0.35,
        // 0.59). The same colour appears at index 279 with bright 0.38 and hue 0.62, and at index
        // 315 with bright 0.8 and hue 0.59.
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0f, hue = 0.19f, color = new UnityEngine.Color(0.09f, 0.35f, 0.59f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.09f, saturation = 0.25f, hue = 0.48f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.26f, saturation = 0.34f, hue = 0.35f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.05f, saturation = 0.5f, hue = 0.26f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.23f, saturation = 0f, hue = 0.18f, color = new UnityEngine.Color(0.49f, 0.23f, 0.16f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0.09f, saturation = 0f, hue = 0.21f, color = new UnityEngine.Color(0.27f, 0.18f, 0.16f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0f, hue = 0.27f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0f, hue = 0.61f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = -0.6f, saturation = 0f, hue = 0.18f, color = new UnityEngine.Color(1f, 1f, 1f) });
        // From here to the end, indices 432 to 485, all 54 entries are the repeated bright 0,
        // saturation 0.5, hue 0, white record, with nothing else in between. Each still allocates
        // a separate ColorConfig, and together they make up exactly one ninth of the 486 entries.
        // Count and any loop over the list include every one of them.
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        // Index 449, in the middle of the identical block. Each line here creates its own object,
        // so editing one line changes only that index. Changing the whole block means editing
        // every line in it.
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        // Index 459. Inserting a new entry here would push the later copies up by one. Because
        // they all hold the same values, every index after the new one would still show the same
        // four values, and the only visible effects would be the new entry and a Count of 487.
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        // Index 469. Removing one line anywhere in this block changes, in value terms, only the
        // last position. Every index below 485 keeps the same four values, because the entry that
        // moves down into the gap is an identical copy, and Count drops to 485.
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        // Index 485, the last entry, which makes 486 in all with valid indices 0 to 485. Passing
        // an index of 486 or more to the list's indexer throws ArgumentOutOfRangeException.
        colorConfigs.Add(new ColorConfig(){ bright = 0f, saturation = 0.5f, hue = 0f, color = new UnityEngine.Color(1f, 1f, 1f) });
        // Returns the same list object that was filled above, not a copy. The list and its entries
        // were all created during this call, so the caller is their only holder. It may sort, trim
        // or change them without affecting what the next call returns.
        return colorConfigs;
    }
}
