/*
 * Recolors character, rune, energy-bar and bolt graphics pixel by pixel, driven by per-character
 * color choices kept in a saved integer array (configs) in which each character owns three
 * consecutive slots. Each choice selects a ColorConfig from flat static lists (schemas,
 * runeSchemas, hackSchemas) holding 18 entries per layer. Every ColorConfig goes through the same
 * pipeline: convert to HSV, shift hue and value, convert back, apply a contrast step around luma,
 * then multiply by a tint. AwakeRoutine must run first: it sets the static instance, applies the
 * seasonal color check, resets the cache and sizes the output arrays. It then calls DoMain once
 * per character, one frame at a time. MakeIt and MakeRune replace earlier textures and record in
 * cached which config values each output was built from, while DoBar and DoThunder build bars and
 * bolts lazily from 18 hard-coded presets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class Texturizer : MonoBehaviour{
	//arrays de Sprites
	public Sprite[] originals;
    public Sprite[] chibis;
	public Sprite[] original_runes;
	public Sprite[] runes;
	public Texture2D[] used;
	public Texture2D[] usedRunes;
    public Color[] rColors2;
	public Color[] rColors3;

    public Sprite energy_bar;
    public Texture2D thunder;

    public Sprite[] bars;
    public Texture2D[] thunders;

    public Sprite[] wrathFire;
    public Sprite[] wrathNoFire;

    /// <summary>
    /// Four slots per character: offsets 0 to 2 hold the three layer values its animation was last
    /// built with, and offset 3 holds the rune-layer value its rune was last built with.
    /// AwakeRoutine fills every slot with -1.
    /// </summary>
    public int[] cached;

    /// <summary>
    /// Resolved from SaveCentral under the key "wrathFire" on first access and kept out of Unity
    /// serialization.
    /// </summary>
    [NonSerialized] PrefBool m_wrathMode;
    /// <summary>
    /// Both accessors fetch the pref lazily. If the stored pref is not a PrefBool, the as-cast
    /// leaves the field null and the next member access throws a NullReferenceException.
    /// </summary>
    public bool wrathMode
    {
        get
        {
            if(m_wrathMode == null)
            {
                m_wrathMode = SaveCentral.GetPref("wrathFire") as PrefBool;
            }
            return m_wrathMode.content;
        }
        set
        {
            if (m_wrathMode == null)
            {
                m_wrathMode = SaveCentral.GetPref("wrathFire") as PrefBool;
            }
            m_wrathMode.SetValue(value, false);
        }
    }

    /*
     * runa torso
     * runa izq sombra
     * runa izq mano
     * runa der sombra
     * runa der mano
     * runa der code
     * runa izq code
     * runa izq mano
     * runa centro 
*/
    public SpriteRenderer[] chibis_runa;
	public SpriteRenderer[] renderers_runas;

	[NonSerialized] PrefIntArray m_configs;
	/// <summary>
	/// Flat array with slot character*3+layer. For example, character 2 layer 1 is slot 7. IColors
	/// supplies 27 defaults, which is three per character for nine characters.
	/// </summary>
	public PrefIntArray configs {
		get{
			if (m_configs == null) {
                m_configs = SaveCentral.GetPref("colob_") as PrefIntArray;
            }
			return m_configs;
		}
	}




    public Sprite[] patchSprites;
    /// <summary>
    /// PatchIt enumerates this list with foreach, so it must be non-null before MakeIt runs.
    /// </summary>
    List<Patch> patches;
    /// <summary>
    /// Fraction from 0 to 1 written by AwakeRoutine after each character is processed. Being
    /// static, it can be read without a Texturizer reference.
    /// </summary>
    public static float loadProgress = 0;
    /// <summary>
    /// Prebuilt bar sprites that DoBar hands back unchanged for specific indices instead of
    /// recoloring energy_bar.
    /// </summary>
    public Sprite[] originalBars;
    /// <summary>
    /// Coroutine that prepares all state and builds every character. instance is assigned before
    /// CheckNavity because CheckNavity writes through instance.wrathMode.
    /// </summary>
    public IEnumerator AwakeRoutine()
    {
        InitializeColors();
        instance = this;
        LoadColors();
        CheckNavity();
        // 36 slots = 4 per character × 9 characters, matching the offsets used by IsCachedAnim,
        // IsCachedRune, CacheAnim and CacheRune.
        cached = new int[36];
        for (int i = 0; i < cached.Length; i++)
        {
            cached[i] = -1;
        }
        // Output arrays match their source arrays one to one. bars and thunders have 18 slots
        // each, matching the 18 presets in DoBar and DoThunder.
        chibis = new Sprite[originals.Length];
        used = new Texture2D[originals.Length];
        usedRunes = new Texture2D[original_runes.Length];
        runes = new Sprite[original_runes.Length];
        bars = new Sprite[18];
        thunders = new Texture2D[18];
        for (int i = 0; i < Stats.maxCharacters; i++)
        {
            DoMain(i, false);
            // The float cast makes this a real division. For example, with 4 characters the first
            // pass sets 0.25 and the last sets 1.
            loadProgress = 1.0f * ((i + 1) / (float)Stats.maxCharacters);
            // Yields once per character, so the recoloring is spread over frames instead of
            // blocking a single frame.
            yield return 0;
        }
        yield return null;
    }

    /// <summary>
    /// Acts only when Stats.IsNavidad() has turned true since the value saved under "lastNavidad".
    /// In that case it switches wrathMode off, overwrites every config slot from IColorsNavidad,
    /// sets Stats.navidadColores and saves.
    /// </summary>
    void CheckNavity()
    {
        bool lastNavidad = SaveCentral.GetBool("lastNavidad");
        bool newNavidad = Stats.IsNavidad();
        if (!lastNavidad && newNavidad)
        {
            instance.wrathMode = false;
            // IColorsNavidad has 27 entries, so a configs.prefs array longer than that would throw
            // IndexOutOfRangeException here.
            for (int i = 0; i < configs.prefs.Length; i++)
            {
                configs.prefs[i].SetValue(IColorsNavidad()[i], false);
            }
            Stats.navidadColores = true;
            SaveColors();
        }
        // Records the current state on every call, so the override runs again only after the flag
        // has gone false and then true again.
        SaveCentral.SetBool("lastNavidad", Stats.IsNavidad(), false);
    }

    void LoadColors()
    {
    }

    /// <summary>
    /// Persists the whole config array through configs.Save.
    /// </summary>
    public void SaveColors() {
        configs.Save();
    }

    /// <summary>
    /// Writes one slot (for example, character 2 layer 1 writes slot 7) and saves immediately. No
    /// texture is rebuilt here, but the new value no longer matches cached, so IsCachedAnim or
    /// IsCachedRune will report a rebuild is needed.
    /// </summary>
    public void SetConfig(int _character, int _layer, int _color){
		configs.prefs [_character * 3 + _layer].SetValue(_color, false);
		SaveColors ();
	}
    /// <summary>
    /// Default color index for each config slot, three per character in layer order, followed by
    /// three single entries. Each value selects one of the 18 ColorConfig entries in that layer's
    /// block.
    /// </summary>
    public static int[] IColors()
    {
            return new int[]{
                3, 3, 2, //char 0, cap,shirt,deaux
                1, 13, 3, //char 1
                11, 16, 12, //char 2
                8, 8, 4, //char3
                13, 9, 0,//char 4
                6, 6, 5, //char 5 
                4, 2, 3, //char 6 
                14, 3, 3,
                0, //boss
                0,
                0
            };
    }
    /// <summary>
    /// Replacement defaults that CheckNavity writes over every slot. The layout is the same as
    /// IColors.
    /// </summary>
    public static int[] IColorsNavidad()
    {
        return new int[]{
                3, 11, 3, //char 0, cap,shirt,deaux
                11, 3, 3, //char 1
                3, 11, 0, //char 2
                3, 11, 3, //char3
                11, 11, 3,//char 4
                0, 11, 3, //char 5 
                11, 11, 3, //char 6 
                3, 11, 11,
                0, //boss
                0,
                0
            };
    }
    /// <summary>
    /// For each of the nine characters, which of its three layers also selects the hack schema.
    /// Every entry is 2, so the hack color follows layer 2.
    /// </summary>
    public int[] HackLayer(){
        return new int[]{2,2,2,2,2,2,2,2,2};
    }
    /// <summary>
    /// A negative value for either argument resets every slot to IColors. Otherwise only slot
    /// character*3+layer is reset. Nothing is saved here, so SaveColors must follow to persist the
    /// change.
    /// </summary>
    public void InitialColors(int _character=-1, int _layer=-1){
        int[] _ic = IColors();
        if (_character<0 || _layer<0)
        {
            for (int i = 0; i < configs.prefs.Length; i++)
            {
                configs.prefs[i].SetValue(_ic[i], false);
            }
        }
        else
        {
            configs.prefs[_character * 3 + _layer].SetValue(_ic[_character * 3 + _layer], false);
        }
    }

    /// <summary>
    /// True only when all three layer slots equal the values recorded by CacheAnim. For character 0
    /// it also requires wrathMode to be unchanged, since SetWrath swaps originals 0 to 3 according
    /// to that flag.
    /// </summary>
    bool IsCachedAnim(int _index)
    {
        bool ret = true;
        if (_index == 0)
        {
            ret = ret && cachedWrathMode == wrathMode;
        }
        ret = ret && configs.prefs[_index * 3].content == cached[_index * 4];
        ret = ret && configs.prefs[_index * 3 + 1].content == cached[_index * 4 + 1];
        ret = ret && configs.prefs[_index * 3 + 2].content == cached[_index * 4 + 2];
        return ret;
    }

    /// <summary>
    /// Compares only the layer chosen by GetRuneLayer. For example, index 4 uses layer 1, so config
    /// slot 13 is compared with cached[19].
    /// </summary>
    bool IsCachedRune(int _index)
    {
        bool ret = false;
        ret = configs.prefs[_index * 3 + GetRuneLayer(_index)].content == cached[_index * 4 + 3];
        return ret;
    }

    /// <summary>
    /// Records exactly the values IsCachedAnim compares, so calling this right after a build makes
    /// the next IsCachedAnim call return true.
    /// </summary>
    void CacheAnim(int _index)
    {
        cached[_index * 4] = configs.prefs[_index * 3].content;
        cached[_index * 4 + 1] = configs.prefs[_index * 3 + 1].content;
        cached[_index * 4 + 2] = configs.prefs[_index * 3 + 2].content;
        if (_index == 0)
        {
            cachedWrathMode = wrathMode;
        }
    }

    /// <summary>
    /// Counterpart of IsCachedRune; MakeRune calls it as its last step.
    /// </summary>
    void CacheRune(int _index)
    {
        cached[_index * 4 + 3] = configs.prefs[_index * 3 + GetRuneLayer(_index)].content;
    }

    /// <summary>
    /// _index2 values 0 to 2 read that layer's own slot. Value 3 reads the slot named by
    /// GetRuneLayer and value 4 reads the slot named by HackLayer. All three cases then delegate to
    /// the overload below with the chosen color index.
    /// </summary>
    ColorConfig GetConfig(int _index, int _index2)
    {
        if (_index2 == 3)
        {
            return GetConfig(_index, _index2, configs.prefs[_index * 3 + GetRuneLayer(_index)].content);
        }
        if (_index2 == 4)
        {
            return GetConfig(_index, _index2, configs.prefs[_index * 3 + HackLayer()[_index]].content);
        }
        return GetConfig(_index, _index2, configs.prefs[_index * 3 + _index2].content);
    }

    /// <summary>
    /// Rune and hack lists hold 18 entries per character, and schemas holds 54 (3 layers × 18). For
    /// example, character 2, layer 1, color 5 maps to schemas[2*54 + 18 + 5] = schemas[131].
    /// </summary>
    ColorConfig GetConfig(int _index, int _index2, int _color)
    {
        if (_index2 == 3)
        {
            return runeSchemas[_index * 18 + _color];
        }
        if (_index2 == 4)
        {
            return hackSchemas[_index * 18 + _color];
        }
        return schemas[_index * 3 * 18 + _index2 * 18 + _color];
    }

    /// <summary>
    /// Uses the same index layout as GetConfig, but reads the lists returned by GetBaseRuneSchemas,
    /// GetBaseHackSchemas and GetBaseSchemas.
    /// </summary>
    ColorConfig GetConfigBase(int _index, int _index2, int _color)
    {
        if (_index2 == 3)
        {
            return GetBaseRuneSchemas()[_index * 18 + _color];
        }
        if (_index2 == 4)
        {
            return GetBaseHackSchemas()[_index * 18 + _color];
        }
        return GetBaseSchemas()[_index * 3 * 18 + _index2 * 18 + _color];
    }

    /// <summary>
    /// Writes to the same flat position GetConfig reads, so a config stored for (character, layer,
    /// color) is what GetConfig returns for those arguments.
    /// </summary>
    void SetSchema(int _index, int _index2, int _index3, ColorConfig _config)
    {
        if (_index2 == 3)
        {
            runeSchemas[_index * 18 + _index3] = _config;
        }
        else if (_index2==4)
        {
            hackSchemas[_index * 18 + _index3] = _config;
        }
        else
        {
            schemas[_index * 3 * 18 + _index2 * 18 + _index3] = _config;
        }
    }

    //** Funciones para Replicar el efecto de colores de la clase original de Texturizer de medalla en Runeblade **/
    private Vector3 Hue(float H) {
		float R = Mathf.Abs (H * 6 - 3) - 1;
		float G = 2 - Mathf.Abs (H * 6 - 2);
		float B = 2 - Mathf.Abs (H * 6 - 4);
		return new Vector3 (Mathf.Clamp01 (R), Mathf.Clamp01 (G), Mathf.Clamp01 (B));
	}

	/// <summary>
	/// Blends from white toward the pure hue by saturation, then scales by value. With S=0 the
	/// result is gray at level V. Alpha is always 1.
	/// </summary>
	private Color HSVtoRGB(Vector3 HSV){
		Vector3 RGB = ((Hue (HSV.x) - Vector3.one) * HSV.y + Vector3.one) * HSV.z;
		return new Color (RGB.x, RGB.y, RGB.z, 1);
	}//EN FUNCION SACADA

	/// <summary>
	/// Returns HSV packed into a Color (r=hue, g=saturation, b=value, a=1). Gray and black inputs
	/// have max equal to min, so they skip the branch and keep hue and saturation at 0, which also
	/// avoids dividing by zero.
	/// </summary>
	private Color RGBtoHSV(Vector3 RGB) {
		Vector3 HSV = Vector3.zero;
		HSV.z = Mathf.Max (RGB.x, Mathf.Max (RGB.y, RGB.z));
		float V_min = Mathf.Min (RGB.x, Mathf.Min (RGB.y, RGB.z));
		float V_add = HSV.z - V_min;
		if (V_add != 0) {
			HSV.y = V_add / HSV.z;
			Vector3 _delta = ((Vector3.one * HSV.z) - RGB) / V_add;
			_delta = new Vector3 (_delta.x - _delta.z, _delta.y - _delta.x, _delta.z - _delta.y);
			_delta = new Vector3 (_delta.x + 2, _delta.y + 4, _delta.z);
			// The hue formula depends on which channel is the maximum. For pure red (1,0,0) the
			// deltas become (1,5,0), so red takes delta.z = 0. For pure green (0,1,0) they become
			// (2,3,1), so green takes delta.x = 2, which becomes 1/3 after dividing by 6.
			if (RGB.x >= HSV.z) {
				HSV.x = _delta.z;
			} else if (RGB.y >= HSV.z) {
				HSV.x = _delta.x;
			} else {
				HSV.x = _delta.y;
			}
			HSV.x = HSV.x / 6;
			// Subtracting the floor wraps any negative intermediate hue into the range from 0 up
			// to 1.
			HSV.x = HSV.x - Mathf.Floor (HSV.x);
		}
		return new Color (HSV.x, HSV.y, HSV.z, 1);
	}//EN FUNCION sacada
	 
	/// <summary>
	/// Scales each channel's distance from the luma-weighted average by _contrast = hsbc.a*2, and
	/// keeps startColor's alpha. Callers pass saturation as alpha. So saturation 0.5 gives contrast
	/// 1 and leaves the color unchanged, 0 flattens it to gray, and 0.25 halves the distance.
	/// </summary>
	private Color applyHSBEffect (Color startColor, Color hsbc) {
		float _hue = (360 * hsbc.r);
		float _saturation = (hsbc.g * 2) - 1;
		float _brightness = hsbc.b * 2;
		float _contrast = hsbc.a * 2;

		Color _newColor = startColor;

	
		Vector3 _hsvVector = new Vector3 (_newColor.r, _newColor.g, _newColor.b);
		// The weights 0.299, 0.587 and 0.114 are the Rec. 601 luma coefficients.
		Vector3 _avgColor = Vector3.Dot (_hsvVector, new Vector3(0.299f, 0.587f, 0.114f)) * Vector3.one;
		Vector3 _newVector = _avgColor + _contrast * (_hsvVector - _avgColor);

            
        return new Color (_newVector.x, _newVector.y, _newVector.z, _newColor.a);
    }

    /// <summary>
    /// Gives the same result as GetConfig(_chibi, 4): the color index is read from the layer named
    /// by HackLayer, and the entry is taken from that character's 18-entry block in hackSchemas.
    /// </summary>
    ColorConfig GetHackConfig(int _chibi)
    {
        int _hackLayer = HackLayer()[_chibi];
        int _colori = configs.prefs[_chibi * 3 + _hackLayer].content;
        ColorConfig _sc = hackSchemas[18 * _chibi + _colori];
        return _sc;
    }

	/// <summary>
	/// _index selects the source sprite in originals and the output slots in chibis and used.
	/// _index2 selects the character whose configs are applied.
	/// </summary>
	void MakeIt(int _index, int _index2)
    {
        Sprite _s = originals [_index];
		// Reads only the sprite's rectangle from its texture. GetPixels requires the source
		// texture to be CPU-readable.
		Color[] _ogColor = _s.texture.GetPixels ((int)_s.rect.x, (int)_s.rect.y, (int)_s.rect.width, (int)_s.rect.height);
		Color[] _newColors = new Color[_ogColor.Length];

        // The three layer configs and the hack config are resolved once, before the pixel loop.
        ColorConfig[] _chosenColors = new ColorConfig[]{GetConfig(_index2, 0),GetConfig(_index2, 1),GetConfig(_index2, 2)};
        ColorConfig _chosenHack = GetHackConfig(_index2);


        if(_index2==3)
        {
            // For character 3 and sprites 13 to 15, if slot 9 (character 3, layer 0) holds color
            // 17, layer 0 is replaced with this fixed config instead of the schema entry.
            if (_index == 13 || _index == 14 || _index == 15)//Registro
            {
                if (configs.prefs[9].content == 17)//Frijolmeister Spirit
                {
                    _chosenColors[0] = new ColorConfig()
                    {
                        bright = -0.40f,
                        saturation = 0,
                        hue = 0.1420f,
                        color = new Color(1, 1, 1)
                    };
                }
            }
        }

        for (int j = 0; j < _ogColor.Length; j++) {
			Color _originalColor = _ogColor [j];
			
			// Snaps near-black pixels (every channel below 0.01) to exact black, so the following
			// check leaves them unchanged.
			if (_originalColor.r < 0.01 &&  _originalColor.g < 0.01 && _originalColor.b < 0.01) {
				_originalColor.r = 0;
				_originalColor.g = 0;
				_originalColor.b = 0;
			}


			Color _newColor = _originalColor;

			// Alpha works as a layer mask. Only pixels with alpha strictly between 0.1 and 1 are
			// recolored, while fully opaque and almost transparent pixels are copied unchanged.
			if (_originalColor.a > 0.1f && _originalColor.a < 1f) {
				//Condicion para no hacer nada
				if (_originalColor.r != 0 || _originalColor.b != 0 || _originalColor.g != 0) {
					//Valores a Modificar
					float _deltaHUE = 0;
					float _deltaBright = 0;
					float _deltaSaturation = 0;
					Color _coloresNuevos = Color.white;

					// The alpha that encoded the layer is not kept; a recolored pixel's alpha
					// comes from the steps below.
					_newColor.a = 1;
					//Obtener cambio
					int _config = 0;

					// Alpha bands pick the config. Below 0.55 uses the hack config (-1); 0.55 to
					// 0.65 uses layer 2; 0.65 to 0.8 uses layer 1; 0.8 to 0.9 uses layer 0. From
					// 0.9 the default of 0 also selects layer 0. For example, alpha 0.7 selects
					// layer 1.
					if (_originalColor.a < 0.55f){
						_config = -1;
					}else if (_originalColor.a < 0.65f) {
							_config = 2;

					} else if (_originalColor.a < 0.8f) {
						_config = 1;
					
					} else if (_originalColor.a < 0.9f) {
						_config = 0;

					}

					if (_config >= 0) {
						_deltaHUE = _chosenColors [_config].hue;
						_deltaBright = _chosenColors [_config].bright;
						_deltaSaturation = _chosenColors [_config].saturation;
						_coloresNuevos = _chosenColors [_config].color;
                    }
                    else
                    {
                        _deltaHUE = _chosenHack.hue;
                        _deltaBright = _chosenHack.bright;
                        _deltaSaturation = _chosenHack.saturation;
                        _coloresNuevos = _chosenHack.color;
                    }
                    //Nuevo color
                    Color _hscb = RGBtoHSV(new Vector3(_newColor.r, _newColor.g, _newColor.b));

					//Aplicar cambio HUE
					_hscb.r += _deltaHUE;
					_hscb.b += _deltaBright;
					if (_hscb.r > 1) {
						_hscb.r--;
					} 

					Color _nuevoRGB = HSVtoRGB (new Vector3 (_hscb.r, _hscb.g, _hscb.b));

					// Saturation travels in the alpha slot, so it acts as the contrast factor in
					// applyHSBEffect.
					_nuevoRGB = applyHSBEffect (_nuevoRGB, new Color (_deltaHUE, _deltaBright, 1, _deltaSaturation));



					_newColor = new Color (_nuevoRGB.r, _nuevoRGB.g, _nuevoRGB.b, _newColor.a);

					// _newColor ends up as _nuevoRGB, whose alpha is 1 because HSVtoRGB sets it
					// and applyHSBEffect keeps it.
					_newColor = _nuevoRGB;

					// Color multiplication scales alpha too, so a tint with alpha below 1 also
					// lowers the pixel's alpha.
					_newColor *= _coloresNuevos;
				}
			}
			_newColors [j] = _newColor;

		}

		//Nueva textura
		Texture2D _newText = new Texture2D ((int)_s.rect.width, (int)_s.rect.height, TextureFormat.ARGB32, false);
		_newText.SetPixels (_newColors);
		_newText.filterMode = FilterMode.Bilinear;
		_newText.wrapMode = TextureWrapMode.Clamp;
		_newText.Apply ();

        // Patches are applied after recoloring, so patch pixels keep their own colors. For
        // example, _index 13 gives chibi 3 and frame 0, and the first sprite of each group of four
        // gives frame -1.
        _newText = PatchIt(_index / 4, (_index % 4)-1, _newText);

		//Nuevo Sprite
		Vector2 _pivot = new Vector2 (_s.pivot.x / _s.rect.width, _s.pivot.y / _s.rect.height);
        Sprite _nuevoSprite = Sprite.Create(_newText, new Rect(0, 0, _newText.width, _newText.height), _pivot, _s.pixelsPerUnit);


        chibis [_index] = _nuevoSprite;

        // Destroys the texture from the previous build of this slot, so repeated rebuilds do not
        // pile up textures.
        if (used[_index] != null) {
			Destroy (used [_index]);
		}
		used[_index] = _newText;
	}

    /// <summary>
    /// Overlays every patch whose chibi and frame match, not only the first one, offset by xPos and
    /// yPos. The texture is modified in place and returned.
    /// </summary>
    Texture2D PatchIt(int _chibi, int _frame, Texture2D _tex)
    {
        bool patched = false;
        Patch _foundPatch = new Patch() { xPos = 0, yPos = 0 };
        foreach(Patch p in this.patches)
        {
            if (p.chibi == _chibi && p.frame == _frame)
            {
                _foundPatch = p;
                patched = true;
                Color[] _patchColor = _foundPatch.patch.texture.GetPixels((int)_foundPatch.patch.rect.x, (int)_foundPatch.patch.rect.y, (int)_foundPatch.patch.rect.width, (int)_foundPatch.patch.rect.height);
                for (int j = 0; j < (int)_foundPatch.patch.rect.height; j++)
                {
                    for (int i = 0; i < (int)_foundPatch.patch.rect.width; i++)
                    {
                        // Both pixels are blended as opaque colors by the patch alpha, and the
                        // result keeps the larger alpha. For example, (1,0,0) at alpha 0.6 under
                        // (0,0,1) at alpha 0.5 gives (0.5,0,0.5) at alpha 0.6.
                        Color _originalPixel = _tex.GetPixel(i + _foundPatch.xPos, j + _foundPatch.yPos);
                        float _originalAlpha = _originalPixel.a;
                        _originalPixel.a = 1;

                        Color _patchPixel = _patchColor[i + j * (int)_foundPatch.patch.rect.width];
                        float _patchAlpha = _patchPixel.a;
                        _patchPixel.a = 1;

                        Color _newPixel = Color.Lerp(_originalPixel, _patchPixel, _patchAlpha);
                        _newPixel.a = Mathf.Max(_originalAlpha, _patchAlpha);

                        _tex.SetPixel(i + _foundPatch.xPos, j + _foundPatch.yPos, _newPixel);
                    }
                }
            }
        }
        // Apply runs only if at least one patch matched, so untouched textures are not uploaded
        // again.
        if (patched)
        {
            _tex.Apply();
        }
        return _tex;
    }

    /// <summary>
    /// Builds bars[_index] once; later calls return immediately. Some indices reuse a prebuilt
    /// sprite from originalBars. Any other index recolors energy_bar with bars_config[_index], so
    /// it must be in the range 0 to 17.
    /// </summary>
    public void DoBar(int _index)
    {
        if(bars[_index]!=null)
        {
            return;
        }


        Sprite _originalSprite = null;
        if (_index == 0)//player
        {
            _originalSprite = originalBars[0];
        }
        else if (_index == 1)//wapercii
        {
            _originalSprite = originalBars[2];
        }
        else if (_index == 3)//harold
        {
            _originalSprite = originalBars[1];
        }
        else if (_index == 12)//trees
        {
            _originalSprite = originalBars[3];
        }
        else if(_index == 8)//Boss 1
        {
            _originalSprite = originalBars[4];
        }
        else if (_index == 9)//Boss 1 espinas
        {
            _originalSprite = originalBars[5];
        }
        else if(_index == 7)//Boss 1 blur
        {
            _originalSprite = originalBars[6];
        }
        else if(_index==4)
        {
            _originalSprite = originalBars[7];
        }

        // The stored sprite is the shared original itself, not a recolored copy.
        if(_originalSprite!=null)
        {
            bars[_index] = _originalSprite;
            return;
        }

        //Color config para cada tipo de barra
        ColorConfig[] bars_config = new ColorConfig[18];

        //cyan
        bars_config[0] = new ColorConfig
        {
            bright = 0,
            saturation = 0,
            hue = 0,
            color = new Color(1, 1, 1)
        };

        //naranja
        bars_config[1] = new ColorConfig
        {
            bright = 0.0f,
            saturation = 0.5f,
            hue = 0f,
            color = new Color(1, 1, 1)
        };
        

        //rosado
        bars_config[2] = new ColorConfig
        {
            bright = 0.09f,
            saturation = 0.38f,
            hue = 0.925f,
            color = new Color(1, 1, 1)
        };
        //morado
        bars_config[3] = new ColorConfig
        {
            bright = 0,
            saturation = 0.5f,
            hue = 0.831f,
            color = new Color(1, 1, 1)
        };
        //rojo
        bars_config[4] = new ColorConfig
        {
            bright = 0.15f,
            saturation = 0f,
            hue = 0f,
            color = new Color(1f, 0.58431375f, 0.5882353f)
        };

        //azul
        bars_config[5] = new ColorConfig
        {
            bright = -0.04f,
            saturation = 0.5f,
            hue = 0.752f,
            color = new Color(1f, 1, 1)
        };

        //violeta
        bars_config[6] = new ColorConfig
        {
            bright = 0.21f,
            saturation = 0f,
            hue = 0f,
            color = new Color(0.64705884f, 0.40392157f, 0.8156863f)
        };

        //violeta azulado
        bars_config[7] = new ColorConfig
        {
            bright = -0.1f,
            saturation = 0.4f,
            hue = 0.62f,
            color = new Color(1, 1, 1)
        };

        //azul clarito
        bars_config[8] = new ColorConfig
        {
            bright = 0.18f,
            saturation = 0.5f,
            hue = 0f,
            color = new Color(0.82f, 0.91f, 1f)
        };

        //azul mas oscurito
        bars_config[9] = new ColorConfig
        {
            bright = 0.28f,
            saturation = 0f,
            hue = 0.937f,
            color = new Color(0.251f, 0.361f, 0.62f)
        };

        //verde
        bars_config[10] = new ColorConfig
        {
            bright = 0f,
            saturation = 0.3f,
            hue = 0.31f,
            color = new Color(1, 1, 1)
        };

        //verde mas neon
        bars_config[11] = new ColorConfig
        {
            bright = 0f,
            saturation = 0.4f,
            hue = 0.24f,
            color = new Color(0f, 0.78431374f, 0f)
        };

        //amarillo
        bars_config[12] = new ColorConfig
        {
            bright = 0.04f,
            saturation = 0.3f,
            hue = 0.078f,
            color = new Color(1, 1, 1)
        };

        //lilas
        bars_config[13] = new ColorConfig
        {
            bright = -0.2f,
            saturation = 0.26f,
            hue = 0.89f,
            color = new Color(1, 1, 1)
        };

        //cafe
        bars_config[14] = new ColorConfig
        {
            bright = 0.5f,
            saturation = 0f,
            hue = 0.32f,
            color = new Color(0.30980393f, 0.2f, 0.14117648f)
        };

        //rosa
        bars_config[15] = new ColorConfig
        {
            bright = 0,
            saturation = 0f,
            hue = 0.934f,
            color = new Color(1, 1, 1)
        };

        //morado claro
        bars_config[16] = new ColorConfig
        {
            bright = 0,
            saturation = 0f,
            hue = 0.869f,
            color = new Color(1, 1, 1)
        };

        //gris oscuro
        bars_config[17] = new ColorConfig
        {
            bright = -0.45f,
            saturation = 0f,
            hue = 0.753f,
            color = new Color(1, 1, 1)
        };

        Sprite _s = energy_bar;
        Color[] _ogColor = _s.texture.GetPixels((int)_s.rect.x, (int)_s.rect.y, (int)_s.rect.width, (int)_s.rect.height);
        Color[] _newColors = new Color[_ogColor.Length];

        ColorConfig _chosenColors = bars_config[_index];

        // Unlike MakeIt, every pixel is recolored regardless of alpha, and the original alpha is
        // restored afterwards.
        for (int j = 0; j < _ogColor.Length; j++)
        {
            Color _originalColor = _ogColor[j];

            Color _newColor = _originalColor;

                float _deltaHUE = 0;
                float _deltaBright = 0;
                float _deltaSaturation = 0;
                Color _coloresNuevos = Color.white;

            _deltaHUE = _chosenColors.hue;
            _deltaBright = _chosenColors.bright;
            _deltaSaturation = _chosenColors.saturation;
            _coloresNuevos = _chosenColors.color;
            
                Color _hscb = RGBtoHSV(new Vector3(_newColor.r, _newColor.g, _newColor.b));

                //Aplicar cambio HUE
                _hscb.r += _deltaHUE;
                _hscb.b += _deltaBright;
                if (_hscb.r > 1)
                {
                    _hscb.r--;
                }

                Color _nuevoRGB = HSVtoRGB(new Vector3(_hscb.r, _hscb.g, _hscb.b));

                _nuevoRGB = applyHSBEffect(_nuevoRGB, new Color(_deltaHUE, _deltaBright, 1, _deltaSaturation));

                _newColor = new Color(_nuevoRGB.r, _nuevoRGB.g, _nuevoRGB.b, _newColor.a);

                _newColor = _nuevoRGB;

                _newColor *= _coloresNuevos;
                _newColor.a = _originalColor.a;
            
            _newColors[j] = _newColor;

        }

        //Nueva textura
        Texture2D _newText = new Texture2D((int)_s.rect.width, (int)_s.rect.height, TextureFormat.ARGB32, false);
        _newText.SetPixels(_newColors);
        _newText.filterMode = FilterMode.Bilinear;
        _newText.wrapMode = TextureWrapMode.Clamp;
        _newText.Apply();

        //Nuevo Sprite
        Vector2 _pivot = new Vector2(_s.pivot.x / _s.rect.width, _s.pivot.y / _s.rect.height);
        // Passing energy_bar's border keeps its nine-slice borders, so the generated bar can still
        // be drawn sliced.
        Sprite _nuevoSprite = Sprite.Create(_newText, new Rect(0, 0, _newText.width, _newText.height), _pivot, _s.pixelsPerUnit, 0, SpriteMeshType.Tight, _s.border);

        bars[_index] = _nuevoSprite;
    }

    //thunders

    public void DoThunder(int _index)
    {
        if(thunders[_index]!=null)
        {
            return;
        }

        //Color config para cada tipo de barra
        ColorConfig[] bolts_config = new ColorConfig[18];

        //cyan
        bolts_config[0] = new ColorConfig
        {
            bright = 0.24f,
            saturation = 0f,
            hue = 0.67f,
            color = new Color(1, 1, 1)
        };

        //naranja
        bolts_config[1] = new ColorConfig
        {
            bright = 0.0f,
            saturation = 0.5f,
            hue = 0.64f,
            color = new Color(1, 1, 1)
        };
       

        //rosado
        bolts_config[2] = new ColorConfig
        {
            bright=0f,
            saturation = 0.5f,
            hue = 0.608f,
            color= new Color(1,1,1)
        };
     
        //morado
        bolts_config[3] = new ColorConfig
        {
            bright = 0.0f,
            saturation = 0.5f,
            hue = 0.50f,
            color = new Color(1, 1, 1)
        };

        //rojo
        bolts_config[4] = new ColorConfig
        {
            bright = 0.5f,
            saturation = 0.17f,
            hue = 0.452f,
            color = new Color(1, 1, 1)
        };

        //azul
        bolts_config[5] = new ColorConfig
        {
            bright = 0.0f,
            saturation = 0.5f,
            hue = 0.433f,
            color = new Color(1f, 1, 1)
        };

        //violeta
        bolts_config[6] = new ColorConfig
        {
            bright = 0.5f,
            saturation = 0.15f,
            hue = 0.29f,
            color = new Color(1, 1, 1)
        };

        //violeta azulado
        bolts_config[7] = new ColorConfig
        {
            bright = 0.0f,
            saturation = 0.25f,
            hue = 0.291f,
            color = new Color(1, 1, 1)
        };

        //azul clarito
        bolts_config[8] = new ColorConfig
        {
            bright = 0f,
            saturation = 0.5f,
            hue = 0.016f,
            color = new Color(1, 1, 1)
        };

        //azul mas oscurito
        bolts_config[9] = new ColorConfig
        {
            bright = 0,
            saturation = 0.3f,
            hue = 0.108f,
            color = new Color(1, 1, 1)
        };

        //verde
        bolts_config[10] = new ColorConfig
        {
            bright = 0,
            saturation = 0.5f,
            hue = 0.973f,
            color = new Color(1, 1, 1)
        };

        //verde mas neon
        bolts_config[11] = new ColorConfig
        {
            bright = 0.0f,
            saturation = 0.5f,
            hue = 0.83f,
            color = new Color(1, 1, 1)
        };

        //amarillo
        bolts_config[12] = new ColorConfig
        {
            bright = 0,
            saturation = 0.5f,
            hue =0.745f,
            color = new Color(1, 1, 1)
        };

        //lilas
        bolts_config[13] = new ColorConfig
        {
            bright = 0,
            saturation = 0.2f,
            hue = 0.56f,
            color = new Color(1, 1, 1)
        };

        //cafe
        bolts_config[14] = new ColorConfig
        {
            bright = 0,
            saturation = 0.2f,
            hue = 0.527f,
            color = new Color(1, 1, 1)
        };

        //rosa
        bolts_config[15] = new ColorConfig
        {
            bright =0,
            saturation = 0f,
            hue = 0.667f,
            color = new Color(1, 1, 1)
        };

        //morado claro
        bolts_config[16] = new ColorConfig
        {
            bright = 0,
            saturation = 0f,
            hue = 0.556f,
            color = new Color(1, 1, 1)
        };

        //gris oscuro
        bolts_config[17] = new ColorConfig
        {
            bright = 0f,
            saturation = 0f,
            hue = 0.182f,
            color = new Color(1, 1, 1)
        };

        Texture2D _s = thunder;
        // The whole thunder texture is read, not a sprite rectangle.
        Color[] _ogColor = _s.GetPixels(0, 0, _s.width, _s.height);
        Color[] _newColors = new Color[_ogColor.Length];

        ColorConfig _chosenColors = bolts_config[_index];

        for (int j = 0; j < _ogColor.Length; j++)
        {
            Color _originalColor = _ogColor[j];

            Color _newColor = _originalColor;

            float _deltaHUE = 0;
            float _deltaBright = 0;
            float _deltaSaturation = 0;
            Color _coloresNuevos = Color.white;

            _deltaHUE = _chosenColors.hue;
            _deltaBright = _chosenColors.bright;
            _deltaSaturation = _chosenColors.saturation;
            _coloresNuevos = _chosenColors.color;

            Color _hscb = RGBtoHSV(new Vector3(_newColor.r, _newColor.g, _newColor.b));

            //Aplicar cambio HUE
            _hscb.r += _deltaHUE;
            _hscb.b += _deltaBright;
            if (_hscb.r > 1)
            {
                _hscb.r--;
            }

            Color _nuevoRGB = HSVtoRGB(new Vector3(_hscb.r, _hscb.g, _hscb.b));

            _nuevoRGB = applyHSBEffect(_nuevoRGB, new Color(_deltaHUE, _deltaBright, 1, _deltaSaturation));

            _newColor = new Color(_nuevoRGB.r, _nuevoRGB.g, _nuevoRGB.b, _newColor.a);

            _newColor = _nuevoRGB;

            _newColor *= _coloresNuevos;
            // Alpha is restored from the source pixel, which also cancels any alpha scaling from
            // the tint.
            _newColor.a = _originalColor.a;

            _newColors[j] = _newColor;

        }

        //Nueva textura
        Texture2D _newText = new Texture2D(_s.width, _s.height, TextureFormat.ARGB32, false);
        _newText.SetPixels(_newColors);
        _newText.filterMode = FilterMode.Bilinear;
        _newText.wrapMode = TextureWrapMode.Clamp;
        _newText.Apply();

        thunders[_index] = _newText;
    }

	/// <summary>
	/// Maps each of the nine characters to the layer that selects its rune color. Any index outside
	/// 0 to 8 throws IndexOutOfRangeException.
	/// </summary>
	public static int GetRuneLayer(int _rune){
		int[] _runelayer = new int[]{
			0,//0 Rojo _rune_chochoYaro 4
			0,//1 gammberChochoYaro _rune_chochoGammber 4
			0,//2 Mexicano _mexicanoRuneColor[_index] 4
			0,//3 Navidad _onKillRuneConfig 4
			1,//4 Ninja _erosCooldownAddiction 4
			0,
			0,
			1,
			0
		};
		return _runelayer[_rune];
	}

    /// <summary>
    /// Skips the rebuild when the rune-layer value matches the cached value, unless _force is set.
    /// Otherwise every pixel of the rune is recolored with its rune schema and the original alpha
    /// is kept.
    /// </summary>
    void MakeRune(int _index, bool _force=false) {
        if(IsCachedRune(_index) && !_force)
        {
            return;
        }
		Sprite _s = original_runes [_index];
		Color[] _ogColor = _s.texture.GetPixels ((int)_s.rect.x, (int)_s.rect.y, (int)_s.rect.width, (int)_s.rect.height);
		Color[] _newColors = new Color[_ogColor.Length];

		// GetConfig with layer 3 reads the slot named by GetRuneLayer and returns that character's
		// entry in runeSchemas.
		ColorConfig _chosenColors = GetConfig(_index,3);

		for (int j = 0; j < _ogColor.Length; j++) {
			Color _originalColor = _ogColor [j];


			Color _newColor = _originalColor;

				//Valores a Modificar
				float _deltaHUE = 0;
				float _deltaBright = 0;
				float _deltaSaturation = 0;
				Color _coloresNuevos = Color.white;
				
						_deltaHUE = _chosenColors.hue;
						_deltaBright = _chosenColors.bright;
						_deltaSaturation = _chosenColors.saturation;
						_coloresNuevos = _chosenColors.color;

				//Nuevo color
				Color _hscb = RGBtoHSV(new Vector3(_newColor.r, _newColor.g, _newColor.b));

				//Aplicar cambio HUE
				_hscb.r += _deltaHUE;
				_hscb.b += _deltaBright;
				if (_hscb.r > 1) {
					_hscb.r--;
				} 

				Color _nuevoRGB = HSVtoRGB (new Vector3 (_hscb.r, _hscb.g, _hscb.b));

				_nuevoRGB = applyHSBEffect (_nuevoRGB, new Color (_deltaHUE, _deltaBright, 1, _deltaSaturation));

				_newColor = new Color (_nuevoRGB.r, _nuevoRGB.g, _nuevoRGB.b, _newColor.a);

				_newColor = _nuevoRGB;

				_newColor *= _coloresNuevos;
				_newColor.a = _originalColor.a;
			_newColors [j] = _newColor;
		}
		Texture2D _newText = new Texture2D ((int)_s.rect.width, (int)_s.rect.height, TextureFormat.ARGB32, false);
		_newText.SetPixels (_newColors);
		_newText.filterMode = FilterMode.Bilinear;
		_newText.wrapMode = TextureWrapMode.Clamp;
		_newText.Apply ();
		Vector2 _pivote = new Vector2 (_s.pivot.x / _s.rect.width, _s.pivot.y / _s.rect.height);
		Sprite _nuevoSprite = Sprite.Create (_newText, new Rect (0, 0, _newText.width, _newText.height), _pivote, _s.pixelsPerUnit);
		runes [_index] = _nuevoSprite;
		
		// The previous rune texture for this slot is destroyed once its replacement is ready.
		if (usedRunes[_index] != null) {
			Destroy (usedRunes [_index]);
		}
		usedRunes[_index] = _newText;
        // Updated last, so if an earlier step throws, the cache still disagrees and the next call
        // rebuilds the rune.
        CacheRune(_index);
	}

	/// <summary>
	/// Shifts only the hue. The fixed 0.5 in the alpha slot gives contrast 1, so applyHSBEffect
	/// leaves the color unchanged. Nothing here keeps a reference to the new texture apart from the
	/// returned sprite.
	/// </summary>
	public Sprite DoTexHUE(Sprite _tex, float _HUE) {
		Sprite _s = _tex;
		Color[] _ogColor = _s.texture.GetPixels ((int)_s.rect.x, (int)_s.rect.y, (int)_s.rect.width, (int)_s.rect.height);
		Color[] _newColors = new Color[_ogColor.Length];
		for (int j = 0; j < _ogColor.Length; j++) {
			Color _originalColor = _ogColor [j];

			Color _newColor = _originalColor;

			//Valores a Modificar
			float _deltaHUE = _HUE;
			//Nuevo color
			Color _hscb = RGBtoHSV(new Vector3(_newColor.r, _newColor.g, _newColor.b));

			//Aplicar cambio HUE
			_hscb.r += _deltaHUE;
			if (_hscb.r > 1) {
				_hscb.r--;
			} 

			Color _nuevoRGB = HSVtoRGB (new Vector3 (_hscb.r, _hscb.g, _hscb.b));

			_nuevoRGB = applyHSBEffect (_nuevoRGB, new Color (_deltaHUE, 0, 1, 0.5f));

			_newColor = new Color (_nuevoRGB.r, _nuevoRGB.g, _nuevoRGB.b, _newColor.a);

			_newColor = _nuevoRGB;
			_newColor.a = _originalColor.a;
			_newColors [j] = _newColor;
		}
		Texture2D _newTex = new Texture2D ((int)_s.rect.width, (int)_s.rect.height, TextureFormat.ARGB32, false);
		_newTex.SetPixels (_newColors);
		_newTex.filterMode = FilterMode.Bilinear;
		_newTex.wrapMode = TextureWrapMode.Clamp;
		_newTex.Apply ();
		Vector2 _pivote = new Vector2 (_s.pivot.x / _s.rect.width, _s.pivot.y / _s.rect.height);
		Sprite _nuevoSprite = Sprite.Create (_newTex, new Rect (0, 0, _newTex.width, _newTex.height), _pivote, _s.pixelsPerUnit);
		return _nuevoSprite;
	}
	/// <summary>
	/// Replaces originals 0 to 3 with the fire or no-fire variant according to wrathMode. Both
	/// wrathFire and wrathNoFire need at least four entries.
	/// </summary>
	void SetWrath(){
		for(int i = 0; i < 4; i++)
		{
            if (wrathMode)
            {
                originals[i] = wrathFire[i];
            }
            else
            {
                originals[i] = wrathNoFire[i];
            }
        }
	}

    /// <summary>
    /// hue is added to the HSV hue (wrapped into 0 to 1), and bright is added to the HSV value.
    /// saturation becomes the contrast factor (0.5 is neutral), and color multiplies the result,
    /// alpha included.
    /// </summary>
    [Serializable]
	public class ColorConfig{
		public Color color;
		public float bright;
		public float saturation;
		public float hue;
    }

    /// <summary>
    /// Static lists shared by every Texturizer. schemas holds 54 entries per character, while
    /// runeSchemas and hackSchemas hold 18 per character.
    /// </summary>
    public static List<ColorConfig > schemas;
    public static List<ColorConfig > runeSchemas;
    public static List<ColorConfig > hackSchemas;


    /// <summary>
    /// Assigned in AwakeRoutine; the most recent instance to run it replaces any earlier one.
    /// </summary>
    public static Texturizer instance;

    float auto = 0.25f;
    /// <summary>
    /// The wrathMode value recorded by CacheAnim for character 0.
    /// </summary>
    bool cachedWrathMode;
    bool pending;
    bool editor;
    int toolbarInt;
    int colorPos;
    float vSliderValue1;
    float vSliderValue2 = 0.5f;
    float vSliderValue3;
    float color1 = 1f;
    float color2 = 1f;
    float color3 = 1f;
    bool toggle = true;
    bool homeS = true;
}
