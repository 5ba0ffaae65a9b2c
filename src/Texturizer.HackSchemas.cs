/*
 * Builds a fixed table of 162 ColorConfig entries and returns it as a new list on every call. Each
 * entry holds a brightness offset, a saturation, a hue and a tint color. The method reads and
 * writes no Texturizer fields, so calling it has no side effects and its result depends only on
 * the literals below. Entries are appended in source order, so an entry's list index is its
 * position in this sequence, counting from 0 at the first Add. Inserting, deleting or reordering a
 * line shifts the index of every entry after it.
 */
using Firebase.Database;
using System.Collections.Generic;
using UnityEngine;

public partial class Texturizer : MonoBehaviour
{
	/// <summary>
	/// Each call allocates a new list filled with newly constructed ColorConfig values, so a caller
	/// can edit or reorder what it gets without changing what a later call returns. The result
	/// always has Count 162, so any index taken from it must fall between 0 and 161.
	/// </summary>
	private List<ColorConfig> GetBaseHackSchemas() 
	{
		// Only the Add calls below fill this list, in the order written. Nothing sorts or
		// deduplicates it, so identical entries stay as separate items at separate indexes.
		List<ColorConfig> toReturn = new List<ColorConfig>();
		// Index 0. Each object initializer runs the default constructor and then sets the four
		// named members, so any other ColorConfig member keeps its default. With three arguments,
		// Unity's Color constructor sets alpha to 1, so every tint in this table is opaque. With
		// bright and saturation both 0, this entry differs from the all-zero entry at index 15
		// only by its hue of 0.18.
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0f, hue= 0.18f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0.15f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.574f, hue= 0.085f, color=new Color(1.0f, 1.0f, 1.0f)});
		// Index 3 is the first use of the combination bright 0, saturation 0.5, hue 0 with a white
		// tint. The same values recur at indexes 19, 62, 81 and 96, and again in the closing run
		// from 126 to 161.
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		// Index 4 has hue 0.97, the largest hue in the table. Across all 162 entries, hue stays
		// between 0 and 0.97 and never reaches 1.
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.32f, hue= 0.97f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.66f, hue= 0.96f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.273f, hue= 0.75f, color=new Color(1.0f, 1.0f, 1.0f)});
		// Index 7 is the first entry with a nonzero bright (0.03). Indexes 0 to 6 all keep bright
		// at 0 and vary only saturation and hue.
		toReturn.Add(new ColorConfig(){ bright=0.03f, saturation =0.36f, hue= 0.76f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0.511f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0.614f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0.45f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.05f, saturation =0.36f, hue= 0.34f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0.267f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0.08f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.03f, saturation =0.28f, hue= 0.06f, color=new Color(1.0f, 1.0f, 1.0f)});
		// Index 15 sets bright, saturation and hue all to 0. Index 123 repeats exactly these
		// values, so a lookup by values rather than by index would match two positions.
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		// Indexes 16 and 17 share saturation 0 and nearly the same hue (0.671 and 0.67). They
		// differ mainly in bright, -0.24 here against -0.64 next.
		toReturn.Add(new ColorConfig(){ bright=-0.24f, saturation =0f, hue= 0.671f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=-0.64f, saturation =0f, hue= 0.67f, color=new Color(1.0f, 1.0f, 1.0f)});
		// Index 18 has bright 0.51, the highest bright in the table. The lowest is -1 at index
		// 107, so bright spans -1 to 0.51 over the whole list.
		toReturn.Add(new ColorConfig(){ bright=0.51f, saturation =0f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.74f, hue= 0.91f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0.88f, color=new Color(1.0f, 1.0f, 1.0f)});
		// Index 22 is the only entry whose tint is not white. It uses (1, 0.82, 0) together with
		// saturation 0 and bright 0.31, while the other 161 entries all use (1, 1, 1).
		toReturn.Add(new ColorConfig(){ bright=0.31f, saturation =0f, hue= 0.85f, color=new Color(1.0f, 0.82f, 0.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.07f, saturation =0.69f, hue= 0.87f, color=new Color(1.0f, 1.0f, 1.0f)});
		// Indexes 24 and 25 share hue 0.6. The first has bright 0.16 and saturation 0.45, the
		// second bright 0.1 and saturation 0.51.
		toReturn.Add(new ColorConfig(){ bright=0.16f, saturation =0.45f, hue= 0.6f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.1f, saturation =0.51f, hue= 0.6f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=-0.03f, saturation =0.69f, hue= 0.37f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.09f, saturation =0.52f, hue= 0.52f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.15f, saturation =0.5f, hue= 0.31f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.44f, hue= 0.17f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0.09f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.67f, hue= 0.91f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.03f, saturation =0.58f, hue= 0.88f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.01f, saturation =0f, hue= 0.19f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0f, hue= 0.568f, color=new Color(1.0f, 1.0f, 1.0f)});
		// Index 35 is one of several entries that pair saturation 0 with a large negative bright,
		// here -0.44. Others are -0.64 at index 17, -0.48 at 53, -0.59 at 89 and -1 at 107.
		toReturn.Add(new ColorConfig(){ bright=-0.44f, saturation =0f, hue= 0.54f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.272f, saturation =0f, hue= 0.898f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.11f, saturation =0.74f, hue= 0.88f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.71f, hue= 0.84f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.87f, hue= 0.75f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.06f, saturation =0.43f, hue= 0.74f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.72f, hue= 0.7f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.112f, saturation =0.358f, hue= 0.511f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0.51f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.73f, hue= 0.27f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0.34f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0.24f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0.12f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0.938f, color=new Color(1.0f, 1.0f, 1.0f)});
		// Indexes 49 and 50 share saturation 0.312 and hue 0.796 and differ only in bright, 0 here
		// against -0.16 next. Changing one of the shared values on one line does not update the
		// other.
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.312f, hue= 0.796f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=-0.16f, saturation =0.312f, hue= 0.796f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0f, hue= 0.08f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0f, hue= 0.438f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=-0.48f, saturation =0f, hue= 0.71f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.272f, saturation =0f, hue= 0.636f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.07f, saturation =0.93f, hue= 0.59f, color=new Color(1.0f, 1.0f, 1.0f)});
		// Index 56 has saturation 1, the table's maximum. Saturation reaches 1 again at indexes 63
		// and 77 and never goes below 0.
		toReturn.Add(new ColorConfig(){ bright=0.16f, saturation =1f, hue= 0.53f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.88f, hue= 0.47f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.07f, saturation =0.31f, hue= 0.43f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.91f, hue= 0.42f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.42f, hue= 0.19f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0.17f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =1f, hue= 0.09f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0.94f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.65f, hue= 0.84f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.69f, hue= 0.72f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.01f, saturation =0.19f, hue= 0.49f, color=new Color(1.0f, 1.0f, 1.0f)});
		// Index 68 has bright -0.176, the lowest bright among entries whose saturation is above 0.
		// The highest among them is 0.3 at index 73. Every entry with saturation above 0 keeps
		// bright between -0.176 and 0.3. Only zero-saturation entries use the wider spread from -1
		// to 0.51.
		toReturn.Add(new ColorConfig(){ bright=-0.176f, saturation =0.358f, hue= 0.489f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0f, hue= 0.02f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0f, hue= 0.42f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=-0.29f, saturation =0f, hue= 0.13f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.208f, saturation =0f, hue= 0.568f, color=new Color(1.0f, 1.0f, 1.0f)});
		// Index 73 has bright 0.3, the upper end of the bright range for entries with nonzero
		// saturation. It pairs this with saturation 0.81 and hue 0.5.
		toReturn.Add(new ColorConfig(){ bright=0.3f, saturation =0.81f, hue= 0.5f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.16f, saturation =0.58f, hue= 0.47f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.13f, saturation =0.93f, hue= 0.39f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.14f, saturation =0.58f, hue= 0.41f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.19f, saturation =1f, hue= 0.37f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.16f, saturation =0.358f, hue= 0.165f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.048f, saturation =0.415f, hue= 0.125f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.06f, saturation =0.56f, hue= 0.93f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.08f, saturation =0.62f, hue= 0.85f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.03f, saturation =0.51f, hue= 0.74f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.32f, hue= 0.76f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.08f, saturation =0.33f, hue= 0.44f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.01f, saturation =0.22f, hue= 0.4f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.14f, saturation =0f, hue= 0.4f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0f, hue= 0.358f, color=new Color(1.0f, 1.0f, 1.0f)});
		// Index 89 has bright -0.59 with saturation and hue both 0. Index 90, which follows,
		// swings the other way to bright 0.29 at hue 0.34.
		toReturn.Add(new ColorConfig(){ bright=-0.59f, saturation =0f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.29f, saturation =0f, hue= 0.34f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.14f, saturation =0.56f, hue= 0.4f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.16f, saturation =0.69f, hue= 0.32f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.11f, saturation =0.9f, hue= 0.27f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.16f, saturation =0.392f, hue= 0.233f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.16f, saturation =0.68f, hue= 0.23f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.24f, saturation =0.5f, hue= 0.96f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.24f, saturation =0.358f, hue= 0.835f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.112f, saturation =0.5f, hue= 0.864f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.11f, saturation =0.5f, hue= 0.7f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.16f, saturation =0.5f, hue= 0.59f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.112f, saturation =0.5f, hue= 0.5f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.28f, saturation =0.61f, hue= 0.29f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.16f, saturation =0.28f, hue= 0.29f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0f, hue= 0.313f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0f, hue= 0.966f, color=new Color(1.0f, 1.0f, 1.0f)});
		// Index 107 has bright -1, the lowest value in the table. Its saturation and hue are 0.
		toReturn.Add(new ColorConfig(){ bright=-1f, saturation =0f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.37f, saturation =0f, hue= 0.26f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.65f, hue= 0.22f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.92f, hue= 0.17f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.08f, saturation =0.8f, hue= 0.09f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.13f, saturation =0.5f, hue= 0.07f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.83f, hue= 0.03f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.13f, saturation =0.25f, hue= 0.89f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.19f, saturation =0.42f, hue= 0.84f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.72f, hue= 0.63f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.44f, hue= 0.69f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0.55f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.08f, saturation =0.51f, hue= 0.45f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.16f, saturation =0.59f, hue= 0.32f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.09f, saturation =0.432f, hue= 0.153f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0.11f, saturation =0.24f, hue= 0.14f, color=new Color(1.0f, 1.0f, 1.0f)});
		// Index 123 repeats the all-zero values of index 15. Index 124 keeps saturation 0 but uses
		// hue 0.807.
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0f, hue= 0.807f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=-0.35f, saturation =0f, hue= 0.75f, color=new Color(1.0f, 1.0f, 1.0f)});
		// Indexes 126 through 161, thirty-six consecutive entries ending at the last Add, are
		// identical: bright 0, saturation 0.5, hue 0 and a white tint. Editing one of them gives
		// that index its own values without affecting the others.
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		// Index 161 is the final entry. An Add placed after this line would land at index 162 and
		// raise Count to 163 without shifting any existing index.
		toReturn.Add(new ColorConfig(){ bright=0f, saturation =0.5f, hue= 0f, color=new Color(1.0f, 1.0f, 1.0f)});
		// Returns the list this call built. No other reference to it is kept here, so the caller
		// holds the only one.
		return toReturn;
	} 
}
