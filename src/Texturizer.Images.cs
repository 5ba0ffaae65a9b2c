/*
 * Builds a character's sprites and shows them in the scene. DoMain composes the static image,
 * shows it, then runs DoRune to build and show the rune. DoAnimation builds three animation frames
 * once per index and hands them to Control.instance. The shared chibis array holds four slots per
 * index: the first for the static image and the next three for frames. Update re-runs DoMain after
 * a short countdown while a change is pending. InitializeColors fills the patch table and the
 * colour data and sets schemas.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class Texturizer : MonoBehaviour
{
    public void DoMain(int _index, bool _force = false)
    {
        if (_index == 0)
        {
            SetWrath();
        }

        // Slot _index*4 is the static image. For index 2 that is chibis[8], which then goes to
        // chibis_runa[2].
        MakeIt(_index * 4, _index);
        chibis_runa[_index].sprite = chibis[_index * 4];

        // _force reaches only MakeRune; MakeIt takes no such flag.
        DoRune(_index, _force);
    }

    public void DoRune(int _index, bool _force = false)
    {
        // MakeRune runs before runes[_index] is read, so the renderer gets whatever that call
        // leaves in the slot.
        MakeRune(_index, _force);
        renderers_runas[_index].sprite = runes[_index];
    }

    public void DoAnimation(int _index)
    {
        if (_index == 0)
        {
            SetWrath();
        }
        // Frames are built only once per index. After CacheAnim, later calls skip both the
        // building and the copy to Control.instance, though SetWrath above still runs for index 0.
        if (!IsCachedAnim(_index))
        {
            // For index 2 these are chibis[9], [10] and [11], the three slots after the static
            // image at [8].
            MakeIt(_index * 4 + 1, _index);
            MakeIt(_index * 4 + 2, _index);
            MakeIt(_index * 4 + 3, _index);

            Control.instance.frame0[_index] = chibis[_index * 4 + 1];
            Control.instance.frame1[_index] = chibis[_index * 4 + 2];
            Control.instance.frame2[_index] = chibis[_index * 4 + 3];
            CacheAnim(_index);
        }
    }

    /// <summary>
    /// While pending, editor and toggle are all true, auto counts down by frame time. At zero or
    /// below, DoMain runs once with _force true for Home.character. If editor or toggle is false,
    /// the countdown pauses and pending stays set.
    /// </summary>
    void Update()
    {
        if (pending && editor && toggle)
        {
            auto -= Time.deltaTime;
            if (auto <= 0f)
            {
                pending = false;
                // auto is reset only after firing, so the next pending request waits 0.25 s, about
                // 15 frames at 60 fps.
                auto = 0.25f;
                DoMain(Home.character, true);
            }
        }
    }
    
    /// <summary>
    /// Rebuilds the table from a new list on each call, so repeated calls don't stack entries. Each
    /// entry pairs a patchSprites sprite with a chibi value, a frame and a pixel position.
    /// patchSprites needs at least 20 elements, since index 19 is read.
    /// </summary>
    private void InitializePatches()
    {
        patches = new List<Patch>();

        // The first nine entries all use frame -1; every later entry uses frame 0, 1 or 2.
        patches.Add(new Patch
        {
            patch = patchSprites[0],
            chibi = 4,
            frame = -1,
            xPos = 160,
            yPos = 276
        });
        patches.Add(new Patch
        {
            patch = patchSprites[2],
            chibi = 3,
            frame = -1,
            xPos = 78,
            yPos = 277
        });
        patches.Add(new Patch
        {
            patch = patchSprites[1],
            chibi = 3,
            frame = -1,
            xPos = 216,
            yPos = 285
        });
        patches.Add(new Patch
        {
            patch = patchSprites[3],
            chibi = 6,
            frame = -1,
            xPos = 12,
            yPos = 115
        });
        patches.Add(new Patch
        {
            patch = patchSprites[4],
            chibi = 3,
            frame = -1,
            xPos = 50,
            yPos = 281
        });
        patches.Add(new Patch
        {
            patch = patchSprites[5],
            chibi = 3,
            frame = -1,
            xPos = 235,
            yPos = 288
        });
        patches.Add(new Patch
        {
            patch = patchSprites[6],
            chibi = 3,
            frame = -1,
            xPos = 233,
            yPos = 30
        });
        patches.Add(new Patch
        {
            patch = patchSprites[7],
            chibi = 3,
            frame = -1,
            xPos = 120,
            yPos = 8
        });
        patches.Add(new Patch
        {
            patch = patchSprites[8],
            chibi = 3,
            frame = -1,
            xPos = 13,
            yPos = 33
        });

        // Sprites 16, 17 and 18 each appear once for frames 0, 1 and 2, with positions shifting by
        // at most one pixel. For example, sprite 16 sits at (49,232), then (49,233), then
        // (50,232).
        patches.Add(new Patch
        {
            patch = patchSprites[16],
            chibi = 3,
            frame = 0,
            xPos = 49,
            yPos = 232
        });
        patches.Add(new Patch
        {
            patch = patchSprites[17],
            chibi = 3,
            frame = 0,
            xPos = 118,
            yPos = 244
        });
        patches.Add(new Patch
        {
            patch = patchSprites[18],
            chibi = 3,
            frame = 0,
            xPos = 62,
            yPos = 212
        });

        patches.Add(new Patch
        {
            patch = patchSprites[16],
            chibi = 3,
            frame = 1,
            xPos = 49,
            yPos = 233
        });
        patches.Add(new Patch
        {
            patch = patchSprites[17],
            chibi = 3,
            frame = 1,
            xPos = 118,
            yPos = 245
        });
        patches.Add(new Patch
        {
            patch = patchSprites[18],
            chibi = 3,
            frame = 1,
            xPos = 62,
            yPos = 213
        });

        patches.Add(new Patch
        {
            patch = patchSprites[16],
            chibi = 3,
            frame = 2,
            xPos = 50,
            yPos = 232
        });
        patches.Add(new Patch
        {
            patch = patchSprites[17],
            chibi = 3,
            frame = 2,
            xPos = 118,
            yPos = 244
        });
        patches.Add(new Patch
        {
            patch = patchSprites[18],
            chibi = 3,
            frame = 2,
            xPos = 62,
            yPos = 212
        });

        // Sprites 9, 10 and 13 appear only with frame 1. Sprites 11, 12 and 14 appear with frame
        // 2, and sprites 11, 12 and 15 with frame 0. So 11 and 12 are shared by two frames, with y
        // differing by one.
        patches.Add(new Patch
        {
            patch = patchSprites[9],
            chibi = 3,
            frame = 1,
            xPos = 180,
            yPos = 101
        });
        patches.Add(new Patch
        {
            patch = patchSprites[10],
            chibi = 3,
            frame = 1,
            xPos = 5,
            yPos = 99
        });
        patches.Add(new Patch
        {
            patch = patchSprites[13],
            chibi = 3,
            frame = 1,
            xPos = 90,
            yPos = 4
        });

        patches.Add(new Patch
        {
            patch = patchSprites[11],
            chibi = 3,
            frame = 2,
            xPos = 10,
            yPos = 109
        });
        patches.Add(new Patch
        {
            patch = patchSprites[12],
            chibi = 3,
            frame = 2,
            xPos = 176,
            yPos = 108
        });
        patches.Add(new Patch
        {
            patch = patchSprites[14],
            chibi = 3,
            frame = 2,
            xPos = 79,
            yPos = 3
        });

        patches.Add(new Patch
        {
            patch = patchSprites[11],
            chibi = 3,
            frame = 0,
            xPos = 10,
            yPos = 108
        });
        patches.Add(new Patch
        {
            patch = patchSprites[12],
            chibi = 3,
            frame = 0,
            xPos = 176,
            yPos = 107
        });
        patches.Add(new Patch
        {
            patch = patchSprites[15],
            chibi = 3,
            frame = 0,
            xPos = 102,
            yPos = 2
        });

        // Sprite 19 on chibi 6 moves one pixel right per frame (x 13, 14, 15), while y goes 59,
        // 61, 59.
        patches.Add(new Patch
        {
            patch = patchSprites[19],
            chibi = 6,
            frame = 0,
            xPos = 13,
            yPos = 59
        });
        patches.Add(new Patch
        {
            patch = patchSprites[19],
            chibi = 6,
            frame = 1,
            xPos = 14,
            yPos = 61
        });
        patches.Add(new Patch
        {
            patch = patchSprites[19],
            chibi = 6,
            frame = 2,
            xPos = 15,
            yPos = 59
        });
    }

    private void InitializeColors()
    {
        // Because the patch list is replaced here, entries added to patches elsewhere are lost on
        // each call.
        InitializePatches();
        InitializeRuneColors();
        InitializeHackColors();
		schemas = GetBaseSchemas();
    }
}
