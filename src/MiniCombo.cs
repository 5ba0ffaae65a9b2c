/*
 * A pooled floating number, such as "+12", built from per-digit sprite children. The setters for
 * text, prefix, color and color2 keep the previous value in the p_ fields. OnEnablet restarts the
 * 1-second fade and clears setup, so the first MoveUpdate after each enable runs Create. Create
 * grows or hides digit children to match the text length, lays them out around the centre and
 * assigns sprites from the atlas chosen by set. MoveUpdate drifts the number downward with
 * Control.speed, fades it in its last quarter-second and despawns it when the fade ends.
 */
using UnityEngine;
using System.Collections.Generic;

public class MiniCombo : Entity {

    public Sprite[] sprites1,sprites2,sprites3;
    public int set = 0;

    public string text{
        get { return m_text; }
        set {
            p_text = m_text;
            m_text = value;
        }
    }

    public string prefix{
        get { return m_prefix; }
        set {
            p_prefix = m_prefix;
            m_prefix = value;
        }
    }

    public Color color
    {
        get { return m_color; }
        set
        {
            p_color = m_color;
            m_color = value;
        }
    }

    public Color color2
    {
        get { return m_color2; }
        set
        {
            p_color2 = m_color2;
            m_color2 = value;
        }
    }

    private bool setup;

    private List<Transform> cifras;

    private float timeFade = 1f;
    private const float timeFadeMax = 1f;

    private string m_text = string.Empty;
    private string m_prefix = string.Empty;
    private Color m_color = Color.red;
    private Color m_color2 = Color.red;

    private string p_text = string.Empty;
    private string p_prefix = string.Empty;
    private Color p_color = Color.red;
    private Color p_color2 = Color.red;

    public override void OnEnablet(){
        base.OnEnablet();
        timeFade = timeFadeMax;
        setup = text == p_text && prefix == p_prefix && color == p_color && color2 == p_color2;
        setup = false;
    }

    private void Create()
    {
        if (cifras == null)
        {
            cifras = new List<Transform>();
            cifras.Add(transform.Find("0"));
            cifras.Add(transform.Find("1"));
        }

        // Extra digits are cloned from child "1". Each clone is named after its index and placed
        // in sibling order, so later calls can find it.
        if (text.Length > cifras.Count)
        {
            //add
            int diff = text.Length - cifras.Count;
            Transform _item = transform.Find("1");
            for (int i = 0; i < diff; i++)
            {
                GameObject _clone = Instantiate(_item.gameObject);
                Transform _tra = _clone.GetComponent<Transform>();
                _tra.SetParent(_item.parent);
                _tra.name = cifras.Count.ToString();
                _tra.SetSiblingIndex(cifras.Count + 1);
                _tra.localScale = _item.localScale;
                _tra.position = _item.position;

                cifras.Add(_tra);
            }
        }

        // Surplus digit children are hidden from the end of the list, not destroyed, so a longer
        // number can reuse them.
        if (text.Length < cifras.Count)
        {
            //disable

            int diff = (cifras.Count) - text.Length;
            for (int i = 0; i < diff; i++)
            {
                Transform _item = cifras[(cifras.Count) - (1 + i)];
                _item.gameObject.SetActive(false);
            }
        }

        float padding = 0.362f;
        float offsetY = -0.055f;
        float offsetY2 = 0.075f;

        // The base sorting order is either 0 or 8, picked at random. Digits sort above the prefix.
        int _sortingOrder = Random.value < 0.5f ? 0 : 8;

        // Digit widths are scaled by each sprite's texture width relative to sprites1[5]'s
        // texture. When all share one texture, widthSize equals padding.
        int atlasWidth = sprites1[5].texture.width;
        Sprite[] atlas = new Sprite[0];
        //COLOR: 
        switch (set)
        {
            case 1:
                atlas = sprites1;
                break;
            case 2:
                atlas = sprites2;
                break;
            case 3:
                atlas = sprites3;
                break;
        }

        for (int i = 0; i < text.Length; i++) {
            // Each character must be a decimal digit, because it is parsed as an atlas index from
            // 0 to 9.
            Sprite _sprite = atlas[int.Parse(text[i].ToString())];
            float widthSize = padding * ((float)_sprite.texture.width/ (float)atlasWidth);
            Transform _item = cifras[i];
            _item.gameObject.SetActive(true);
            //POSITION CALC
            float posX = ((text.Length + prefix.Length-1) * -0.5f) * widthSize + (i+prefix.Length) * widthSize;
            // Even-indexed digits sit at 0.075 and odd ones at -0.055, giving a staggered
            // baseline.
            float posY = (i % 2 == 0 ? offsetY2 : offsetY);
            _item.localPosition = new Vector3(posX, posY, _item.localPosition.z);
            _item.GetComponent<SpriteRenderer>().sprite = atlas[int.Parse(text[i].ToString())];
            _item.GetComponent<SpriteRenderer>().sortingOrder = _sortingOrder + 1 + i;
        }
        {
            //PREFIX
            Transform _item = transform.Find("p");
            // The prefix takes the first slot of the centred row, at -0.362 in the "+12" example.
            float posX = ((text.Length + prefix.Length-1) * -0.5f) * padding + 0 * padding;
            float posY = offsetY;
            _item.localPosition = new Vector3(posX, posY, _item.localPosition.z);
            // Atlas entry 10 is used for "+" and entry 11 for any other prefix.
            _item.GetComponent<SpriteRenderer>().sprite = atlas[prefix == "+" ? 10 : 11];
            _item.GetComponent<SpriteRenderer>().sortingOrder = _sortingOrder;
        }
    }

    public override Vector3 MoveUpdate(float _delta, Vector3 _base){
        if (!setup)
        {
            Create();
            setup = true;
        }

        timeFade -= Time.deltaTime;

        Vector3 pos = transform.position + Vector3.up * -1f * Control.speed * 0.25f * _delta;

        foreach(Transform _item in cifras){
            Color _color = _item.GetComponent<SpriteRenderer>().color;
            // The Lerp factor is timeFade / 0.25, clamped by Color.Lerp. The number stays fully
            // white until 0.25 s remain, then fades to clear. At timeFade 0.125 the alpha is 0.5.
            _color = Color.Lerp(Color.clear, Color.white, timeFade / timeFadeMax / 0.25f);
            _item.GetComponent<SpriteRenderer>().color = _color;
        }

        {
            Transform _item = transform.Find("p");
            Color _color = _item.GetComponent<SpriteRenderer>().color;
            _color = Color.Lerp(Color.clear, Color.white, timeFade / timeFadeMax / 0.25f);
            _item.GetComponent<SpriteRenderer>().color = _color;
        }

        if (timeFade <= 0f)
        {
            EntityPool.Despawn(this);
        }

        return pos;
    }
}
