/*
 * Runs a horizontally scrolling pet carousel in the store. Make builds the carousel once: a list
 * of entry codes, which are pet indices plus negative codes for an empty slot, two packs and three
 * rune bundles, and one sprite object per entry. Update turns pointer drags and fling speed into a
 * fractional scroll position, and Refresh animates each entry, enlarging the one under the rounded
 * position. PickPet equips that entry when allowed, and UpdateLabel rebuilds the info panel
 * whenever the entry changes, using SetupProduct or SetupProductMiddle for prices. OnEnable must
 * run before Update, because it creates order and pets.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class PetSection : Section
{
    /// <summary>
    /// Shared y coordinate of every entry. Refresh also uses it as the z of the enlarged current
    /// entry, which moves that entry off the row plane.
    /// </summary>
    private const float height = -0.4f;

    public Sprite[] icons;

    /// <summary>
    /// Sprite for the marker child that Make adds to each pet entry. Its visibility follows
    /// PetStats.CollectAvailable.
    /// </summary>
    public Sprite excl;

    public Sprite twitter, facebook, voidMeemo, rune;

    /// <summary>
    /// UI object whose Image sprite Make copies into the entry halos. Update moves and turns it
    /// over the entry being highlighted.
    /// </summary>
    public GameObject shine;

    public GameObject infoButton;
    
    /// <summary>
    /// Greyscale variants mark pets not yet owned. The plain pair is for the label background and
    /// the Sprite pair is for entry renderers. originalMaterial is captured from the label
    /// background on the first OnEnable.
    /// </summary>
    public Material greyscaleMaterial;
    public Material greyscaleMaterialSprite;
    private Material originalMaterial;
    public Material originalMaterialSprite;

    public Text petCounterNum, petCounterDen;

    public GameObject codeButton;

    public const string happyHopUrl = "https://play.google.com/store/apps/details?id=com.fendalor.hop";
    public const string symmetryUrl = "https://play.google.com/store/apps/details?id=com.fendalor.symmetria";

    /// <summary>
    /// Static, so the remote flag read in OnEnable is shared by every instance.
    /// </summary>
    private static bool showCode = false;

    public Text clock;
    public Text descri;
    public Color desc3_color1;
    public Color desc3_color2;

    /// <summary>
    /// Set by InitializeDrag and cleared by EndDrag. While it is true, Update follows the pointer
    /// and holds speed at zero.
    /// </summary>
    private bool onDrag = false;

    private Vector3 lastDrag;

    /// <summary>
    /// Both lists run parallel to order: pets[p] is the object for order[p] and offsets[p] is its
    /// pivot correction, so all three must keep the same length.
    /// </summary>
    private List<GameObject> pets;
    private List<Vector3> offsets;

    /// <summary>
    /// Screen point at drag start and its world projection. Update measures the pointer's world x
    /// against dragPosW.
    /// </summary>
    private Vector3 dragPos;
    private Vector3 dragPosW;

    /// <summary>
    /// Scroll position at drag start. The dragged distance is subtracted from this fixed value, not
    /// from the moving currentPos.
    /// </summary>
    private float tempCurrentPos = 0;

    /// <summary>
    /// World units between neighbouring entries. It converts world distances into entry units for
    /// both drag and fling.
    /// </summary>
    private const float sep = 1.5f;
    /// <summary>
    /// Base scale taken from the first entry ever created. -1 means it has not been captured yet,
    /// and rebuilding does not reset it.
    /// </summary>
    private float size = -1;
    /// <summary>
    /// Fling velocity in entries per second. EndDrag sets it and Update decays it.
    /// </summary>
    private float speed = 0;

    /// <summary>
    /// Pet equipped when the section opened. CheckExitPet restores it on leaving.
    /// </summary>
    public int lastPet = -1;

    private int target = -1;
    private float targetTime = -1, targetTimeMax = -1;
    private float prevPos = -1;

    /// <summary>
    /// Fractional scroll position in entry units. At 0, order[0] is centered, and rounding gives
    /// the current entry.
    /// </summary>
    private float currentPos = 0;
    private float limit;

    private const float maxTime = 25;

    private float time = maxTime;
    private int seconds = -1;

    private bool doShine;
    private int shinyPet = -1;

    private const float limitSpeed = 4;

    private float nextLerp = 1.0f;

    /// <summary>
    /// Carousel contents. A value of zero or more is a pet index. Negative values are -1 for the
    /// empty slot, -4 and -5 for the two-pet packs, and -6 to -8 for rune bundles.
    /// </summary>
    private List<int> order;

    /// <summary>
    /// Last entry accepted by PickPet, which also writes it to PetStats.pet.
    /// </summary>
    public int selected = -1;

    /// <summary>
    /// Entry code to open on, then the last one picked. Collect reads it as the pet whose reward is
    /// claimed.
    /// </summary>
    private int index;

    private Image labelBackground;

    /// <summary>
    /// Entry code last drawn by UpdateLabel. It starts at -3, which is never in order, so the first
    /// UpdateLabel call always rebuilds.
    /// </summary>
    private int lastIndex = -3;

    /// <summary>
    /// Both strings are rebuilt on each UpdateLabel pass. extra is a note appended in colour to the
    /// description, and descriFinal is written into descri.
    /// </summary>
    private string extra = string.Empty;
    private string descriFinal = string.Empty;

    /// <summary>
    /// The child lookups from here on use a path on first access and cache the result in the
    /// matching m_ field; the setters ignore assignments. If a path is missing, Find returns null
    /// and the getter throws when it reaches the component.
    /// </summary>
    private CanvasGroup label
    {
        get
        {
            if (m_label == null)
                m_label = transform.Find("label").GetComponent<CanvasGroup>();
            return m_label;
        }
        set
        {
        }
    }

    private CanvasGroup m_label;

    private GameObject buy
    {
        get
        {
            if (m_buy == null)
                m_buy = transform.Find("label/buy").gameObject;
            return m_buy;
        }
        set
        {
        }
    }

    private GameObject m_buy;

    private GameObject collect
    {
        get
        {
            if (m_collect == null)
                m_collect = transform.Find("label/collect").gameObject;
            return m_collect;
        }
        set
        {
        }
    }

    private GameObject m_collect;

    private GameObject share
    {
        get
        {
            if (m_share == null)
                m_share = transform.Find("pic_button").gameObject;
            return m_share;
        }
        set
        {
        }
    }

    private GameObject m_share;


    private GameObject level
    {
        get
        {
            if (m_level == null)
                m_level = transform.Find("label/level").gameObject;
            return m_level;
        }
        set
        {
        }
    }

    private GameObject m_level;

    private Text counterSoul
    {
        get
        {
            if (m_counterSoul == null)
                m_counterSoul = transform.Find("label/collect/counter1/text").GetComponent<Text>();
            return m_counterSoul;
        }
        set
        {
        }
    }

    private Text m_counterSoul;

    private Text counterFeather
    {
        get
        {
            if (m_counterFeather == null)
                m_counterFeather = transform.Find("label/collect/counter2/text").GetComponent<Text>();
            return m_counterFeather;
        }
        set
        {
        }
    }

    private Text m_counterFeather;

    private GameObject m_sandp;

    private GameObject sandp
    {
        get
        {
            if (m_sandp == null)
                m_sandp = transform.Find("label/s_p").gameObject;
            return m_sandp;
        }
        set
        {
        }
    }


    public Image iconRune, iconPinata;

    public GameObject downloadHop;
    public Text downloadHopText;


    private Text m_descripcion4;
    private Text m_descripcion6;
    private Text m_descripcion3b;
    private Text m_descripcion5;


    private Text descripcion4
    {
        get
        {
            if (m_descripcion4 == null)
                m_descripcion4 = transform.Find("label/description4").GetComponent<Text>();
            return m_descripcion4;
        }
        set
        {
        }
    }

    private Text descripcion6
    {
        get
        {
            if (m_descripcion6 == null)
                m_descripcion6 = transform.Find("label/description6").GetComponent<Text>();
            return m_descripcion6;
        }
        set
        {
        }
    }

    private Text descripcion3b
    {
        get
        {
            if (m_descripcion3b == null)
                m_descripcion3b = transform.Find("label/description3").GetComponent<Text>();
            return m_descripcion3b;
        }
        set
        {
        }
    }

    private Text descripcion5
    {
        get
        {
            if (m_descripcion5 == null)
                m_descripcion5 = transform.Find("label/description5").GetComponent<Text>();
            return m_descripcion5;
        }
        set
        {
        }
    }



    private Text m_precioLevel;

    private Text precioLevel
    {
        get
        {
            if (m_precioLevel == null)
                m_precioLevel = transform.Find("label/level/buy/text").GetComponent<Text>();
            return m_precioLevel;
        }
        set
        {
        }
    }


    private Text m_petLabel;


    private Text petLabel
    {
        get
        {
            if (m_petLabel == null)
                m_petLabel = transform.Find("label/name").GetComponent<Text>();
            return m_petLabel;
        }
        set
        {
        }
    }


    private Text m_petLabel2;


    private Text petLabel2
    {
        get
        {
            if (m_petLabel2 == null)
                m_petLabel2 = transform.Find("label/name2").GetComponent<Text>();
            return m_petLabel2;
        }
        set
        {
        }
    }


    private Text m_mLabel;

    private Text mLabel
    {
        get
        {
            if (m_mLabel == null)
                m_mLabel = transform.Find("label/name3").GetComponent<Text>();
            return m_mLabel;
        }
        set
        {
        }
    }

    private GameObject[] m_levelTokens;

    /// <summary>
    /// Seven filled level markers named token0 to token6. The seven-step loops in UpdateLabel
    /// depend on this count, and levelTokensE holds the matching empty markers.
    /// </summary>
    private GameObject[] levelTokens
    {
        get
        {
            if (m_levelTokens == null)
            {
                m_levelTokens = new GameObject[7];
                for (int i = 0; i < m_levelTokens.Length; i++)
                    m_levelTokens[i] = transform.Find("label/level/token" + i).gameObject;
            }
            return m_levelTokens;
        }
        set
        {
        }
    }

    private GameObject[] m_levelTokensE;

    private GameObject[] levelTokensE
    {
        get
        {
            if (m_levelTokensE == null)
            {
                m_levelTokensE = new GameObject[7];
                for (int i = 0; i < m_levelTokensE.Length; i++)
                    m_levelTokensE[i] = transform.Find("label/level/empty" + i).gameObject;
            }
            return m_levelTokensE;
        }
        set
        {
        }
    }

    private GameObject m_stwitter;

    private GameObject stwitter
    {
        get
        {
            if (m_stwitter == null)
                m_stwitter = transform.Find("label/twitter").gameObject;
            return m_stwitter;
        }
        set
        {
        }
    }

    private GameObject m_sfacebook;

    private GameObject sfacebook
    {
        get
        {
            if (m_sfacebook == null)
                m_sfacebook = transform.Find("label/facebook").gameObject;
            return m_sfacebook;
        }
        set
        {
        }
    }

    /// <summary>
    /// Skill icon slots, filled left to right by SetSkills. Child 1 of each slot holds the icon
    /// Image.
    /// </summary>
    public Image[] skillsImg;
    /// <summary>
    /// Turns the last pointer movement of a drag into fling speed. It projects the previous and
    /// current pointer positions onto the carousel plane, then divides their world x difference by
    /// sep and by the frame time. For example, a pointer that moves 0.15 world units left during a
    /// 1/60 s frame gives 0.15 / 1.5 * 60 = 6 entries per second toward later entries.
    /// </summary>
    public void EndDrag(UnityEngine.EventSystems.BaseEventData eventData)
    {
        UnityEngine.EventSystems.PointerEventData data = eventData as UnityEngine.EventSystems.PointerEventData;

        // Only a drag started through InitializeDrag is finished here.
        if (!onDrag)
            return;

        onDrag = false;

        // A drag that ends with no horizontal movement leaves speed at the zero Update held it at,
        // so the carousel simply settles.
        if (data.delta.x == 0)
            return;

        float sp = GetPos(data.position - data.delta).x - GetPos(data.position).x;
        speed = sp / sep / Time.deltaTime;
    }

    /// <summary>
    /// Runs each time the section opens. It refreshes the code button, snapshots the equipped pet,
    /// hides the general buttons and chooses the starting entry.
    /// </summary>
    public void OnEnable()
    {
        showCode = ShowCode();
        RefreshCode();

        // One-time setup, keyed on labelBackground still being null. It caches the label
        // background and its material, and hooks EndDrag to the jump button's EventTrigger, so the
        // listener is added only once.
        if (labelBackground == null)
        {
            labelBackground = transform.Find("label/back").GetComponent<Image>();
            originalMaterial = labelBackground.material;
            var trigger = transform.Find("label/jump_button").GetComponent<UnityEngine.EventSystems.EventTrigger>();
            var entry = new UnityEngine.EventSystems.EventTrigger.Entry();
            entry.eventID = UnityEngine.EventSystems.EventTriggerType.EndDrag;
            entry.callback = new UnityEngine.EventSystems.EventTrigger.TriggerEvent();
            UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData> delegado = EndDrag;
            entry.callback.AddListener(delegado);
            trigger.triggers.Add(entry);
        }

        AnalyticsSS.DoEvent("firststore", 0);
        lastPet = PetStats.pet;

        petCounterDen.text = "/" + PetStats.petNum.ToString("00");

        // World x where the screen's bottom-left corner meets the carousel plane.
        Vector3 ep = GetPos(Vector3.zero);
        limit = ep.x;

        // Hidden here and shown again in Back.
        StoreGeneral.instance.general.ButtonsVisible(false);
        // Builds the carousel only on the first open. Later opens only choose the starting entry.
        Make(false, false);
        // Set again after Make, because Make moves currentPos only when it rebuilds. IndexOf gives
        // -1 for a code not in order, and Update then pushes the position back toward 0.
        currentPos = order.IndexOf(index);
        RefreshInfo();
    }

    /// <summary>
    /// Posts a picture of the current entry's pet, flagged as shiny when it is the pet being
    /// highlighted.
    /// </summary>
    public void Share()
    {
        int pet = order[clampedCurrentPos];

        SocialSins.instance.PetPic(false, pet, pet == shinyPet, gameObject);
    }

    public void DoneShare()
    {

    }

    public void Info()
    {
    }

    public void Code()
    {
        StoreGeneral.instance.code_C.Show();
    }

    /// <summary>
    /// Action of the shared download button, whose meaning depends on the entry. Entry 36 goes to
    /// Twitter and 35 to Facebook. Entry 31 opens the remotely configured hopUrl, and any other
    /// entry opens symmetriaUrl, each falling back to the constant above.
    /// </summary>
    public void HappyHop()
    {
        if (realIndex == 36)
        {
            Twitter();
            return;
        }

        if (realIndex == 35)
        {
            Facebook();
            return;
        }

        SocialSins.instance.TryHappyHop();
        string url = string.Empty;
        if (realIndex == 31)
            url = ServerConfigs.GetString("hopUrl", happyHopUrl);
        else
            url = ServerConfigs.GetString("symmetriaUrl", symmetryUrl);
        
        Application.OpenURL(url);
    }

    /// <summary>
    /// Reads lastIndex, the entry UpdateLabel last drew, which Update keeps equal to the current
    /// entry. Entries 34 and 33 open a remotely configured profile page. Every other entry goes
    /// through the social follow flow.
    /// </summary>
    public void Twitter()
    {
        if (lastIndex == 34)
        {
            Application.OpenURL(ServerConfigs.GetString("twWebRugnor", "https://twitter.com/creator_one"));
            return;
        }

        if (lastIndex == 33)
        {
            Application.OpenURL(ServerConfigs.GetString("twWebNova", "https://twitter.com/creator_two"));
            return;
        }

        SocialSins.instance.TryTwitter();
    }

    public void Facebook()
    {
        SocialSins.instance.TryFacebook();
    }

    /// <summary>
    /// Called on leaving. If the entry under the carousel is not an available pet, PetStats.pet
    /// goes back to the pet equipped at OnEnable. It returns early when StoreGeneral holds no
    /// carousel instance.
    /// </summary>
    public static void CheckExitPet()
    {
        if (StoreGeneral.instance.m_meemos == null)
            return;

        if (PetStats.PetAvailable(StoreGeneral.instance.meemos_C.order[StoreGeneral.instance.meemos_C.clampedCurrentPos]))
			return;
		
        PetStats.pet = StoreGeneral.instance.meemos_C.lastPet;
    }

    public static bool backHome = false;

    /// <summary>
    /// Leaves by one of three routes: straight home with a daily reward check, home with the pinata
    /// screen reopened, or the default Back of Section.
    /// </summary>
    public override void Back()
    {
        CheckExitPet();
        PetPiratePopup.railed = false;
        PetGreenFirePopup.railed = false;

        if (backHome)
        {
            Hide();
            StoreGeneral.instance.home.Show();
            DailyReward.Check();
        }
        else
        if (Pinata.dailyHome)
        {
            Hide();
            // The veil is shown only while the player has pinatas.
            StoreGeneral.instance.SetVeil(Stats.pinatas > 0);
            StoreGeneral.instance.home.Show();
            StoreGeneral.instance.pinata_C.Show(true);
            Pinata.dailyHome = false;
        }
        else
        {
            base.Back();
        }

        // Each of these flags applies to one exit only.
        backHome = false;
        // Restores the buttons that OnEnable hid.
        StoreGeneral.instance.general.ButtonsVisible(true);

        Audio.instance.Play(Audio.Clips.Button);
    }

    /// <summary>
    /// Count of pets whose rewards are ready, as reported by PetStats.
    /// </summary>
    public static int Notifications()
    {
        return PetStats.GetCollectableCount();
    }

    /// <summary>
    /// Marks the current entry for the halo. Update keeps the halo on only while the carousel rests
    /// on that entry.
    /// </summary>
    public void ShineCurrent()
    {
        shinyPet = order[clampedCurrentPos];
        doShine = true;
    }

    public void DoShine(int _pet)
    {
        shinyPet = _pet;
        doShine = true;
    }

    /// <summary>
    /// Remote config switch read with a false default, so the code button stays hidden when the key
    /// is absent.
    /// </summary>
    public static bool ShowCode()
    {
        return ServerConfigs.GetBool("activec", false);
    }

    public void RefreshCode()
    {
        codeButton.SetActive(showCode);
    }
	
    /// <summary>
    /// Chooses the entry to open on, and rebuilds order and one object per entry when no carousel
    /// exists yet or force is set. With _stay, promoIndex stays at -1 and a pending announcement is
    /// not consumed, so outside the first-visit case the carousel opens on the empty slot.
    /// </summary>
    public void Make(bool force = false, bool _stay = false)
    {
        int promoIndex = -1;
        if (!_stay)
        {
            // A pending announcement takes priority over the equipped pet and is consumed here.
            // The halo runs only when the announced pet is new.
            if (PetStats.announcePet != -1)
            {
                promoIndex = PetStats.announcePet;
                shinyPet = PetStats.announcePet;
                PetStats.announcePet = -1;
                doShine = PetStats.announcePetNew;
                PetStats.announcePetNew = false;
            }
            else
                promoIndex = PetStats.pet;
        }
        // Applies only on the first visit, which is remembered through SaveCentral. The carousel
        // opens on entry 35 if the Facebook step is not done, otherwise on 36 if the Twitter step
        // is not done.
        if (!SaveCentral.GetBool("firstTimePets"))
        {
            if (!Stats.doneFacebook)
                index = 35;
            else if (!Stats.doneTwitter)
                index = 36;
            else
                index = promoIndex;

            SaveCentral.SetBool("firstTimePets", true, false);
        }
        else
            index = promoIndex;
        
        if (pets == null || force)
        {
            // Destroys the old objects from the end, so each RemoveAt leaves the remaining indices
            // unchanged.
            if (pets != null)
            {
                for (int i = pets.Count - 1; i >= 0; --i) {
                    GameObject dmy = pets [i];
                    pets.RemoveAt (i);
                    Destroy (dmy);
                }
            }

            // Fixed display order. Pack entries -5 and -4 are added only while the pack is
            // unpurchased and the player lacks at least one of its two pets.
            order = new List<int>();

            order.Add(-1);
            order.Add(9);
            order.Add(31);
            order.Add(49);
            order.Add(38);

            order.Add(33);
            order.Add(34);
            if (!Stats.pack2)
            {
                if (!(PetStats.PetAvailable(34) &&
                    PetStats.PetAvailable(33)))
                    order.Add(-5);
            }
            order.Add(19);
            order.Add(20);

            if (!Stats.packYT)
            {
                if (!(PetStats.PetAvailable(19) &&
                    PetStats.PetAvailable(20)))
                    order.Add(-4);
            }
            order.Add(35);
            order.Add(36);

            order.Add(0);
            order.Add(1);
            order.Add(2);
            order.Add(3);
            order.Add(5);
            order.Add(8);
            order.Add(4);
            order.Add(7);
            order.Add(21);
            order.Add(6);
            order.Add(17);
            order.Add(16);
            order.Add(11);
            order.Add(28);
            order.Add(26);
            order.Add(29);
            order.Add(27);
            order.Add(10);
            order.Add(12);
            order.Add(25);
            order.Add(14);
            order.Add(15);
            order.Add(13);
            order.Add(18);
            order.Add(39);
            order.Add(40);
            order.Add(48);
            order.Add(22);
            order.Add(23);
            order.Add(24);
            order.Add(32);
            order.Add(37);
            order.Add(30);
            order.Add(41);
            order.Add(42);
            order.Add(43);
            order.Add(44);
            order.Add(45);
            order.Add(46);
            order.Add(47);
            order.Add(-6);																		// = rune 60
            order.Add(-7);																		// = rune 150
            order.Add(-8);																		// = rune 400

            // Becomes -1 when index is not in the new list, and Update then eases the position
            // back to 0.
            currentPos = order.IndexOf(index);

            pets = new List<GameObject>();
            offsets = new List<Vector3>();
            // Builds one GameObject per entry. Plain pets and the -1 slot get a SpriteRenderer on
            // the entry itself. Pack and rune entries get only child renderers, with the halo,
            // when there is one, as child 0 so Refresh can toggle it.
            for (int p = 0; p < order.Count; ++p)
            {
                bool greys = false;
                bool spec = false;
                GameObject o = new GameObject(p.ToString() + "_pet");

                // Negative codes have no sprite in the pets table. s stays null for packs and
                // runes, which also gives them a zero offset.
                Sprite s = order[p] < 0 ? null : StoreGeneral.instance.pets[order[p]];
                if (order[p] == -1)
                    s = voidMeemo;
                else
                if (order[p] == -4)
                {
                    spec = true;

                    // Child 0 is a halo that Refresh shows only while this entry is current.
                    GameObject shine = new GameObject(p.ToString() + "_shine");
                    var sr = shine.AddComponent<SpriteRenderer>();
                    sr.sprite = this.shine.GetComponent<Image>().sprite;
                    shine.transform.SetParent(o.transform);
                    shine.transform.localScale = Vector3.one * 0.663f;
                    shine.transform.localPosition = Vector3.zero;
                    shine.GetComponent<SpriteRenderer>().sortingLayerID = transform.root.GetComponent<Canvas>().sortingLayerID;
                    shine.GetComponent<SpriteRenderer>().sortingOrder = transform.root.GetComponent<Canvas>().sortingOrder + 1;

                    // Two pet sprites overlap in front of the halo. The second is mirrored by its
                    // negative x scale and sits further forward in z.
                    GameObject p1 = new GameObject(p.ToString() + "_pet_0");
                    var sr2 = p1.AddComponent<SpriteRenderer>();
                    sr2.sprite = StoreGeneral.instance.pets[20];
                    p1.transform.SetParent(o.transform);
                    p1.transform.localScale = Vector3.one * 0.85f;
                    p1.transform.localPosition = new Vector3(-0.159f, -0.008f, -0.1f);
                    p1.GetComponent<SpriteRenderer>().sortingLayerID = transform.root.GetComponent<Canvas>().sortingLayerID;
                    p1.GetComponent<SpriteRenderer>().sortingOrder = transform.root.GetComponent<Canvas>().sortingOrder + 1;

                    GameObject p2 = new GameObject(p.ToString() + "_pet_1");
                    var sr3 = p2.AddComponent<SpriteRenderer>();
                    sr3.sprite = StoreGeneral.instance.pets[19];
                    p2.transform.SetParent(o.transform);
                    p2.transform.localScale = new Vector3(-1, 1, 1) * 0.85f;
                    p2.transform.localPosition = new Vector3(0.232f, 0.053f, -0.3f);
                    p2.GetComponent<SpriteRenderer>().sortingLayerID = transform.root.GetComponent<Canvas>().sortingLayerID;
                    p2.GetComponent<SpriteRenderer>().sortingOrder = transform.root.GetComponent<Canvas>().sortingOrder + 1;
                }
                else
                if (order[p] == -5)
                {
                    // Same layout as the -4 pack, with pets 33 and 34 in different places.
                    spec = true;

                    GameObject shine = new GameObject(p.ToString() + "_shine");
                    var sr = shine.AddComponent<SpriteRenderer>();
                    sr.sprite = this.shine.GetComponent<Image>().sprite;
                    shine.transform.SetParent(o.transform);
                    shine.transform.localScale = Vector3.one * 0.663f;
                    shine.transform.localPosition = Vector3.zero;
                    shine.GetComponent<SpriteRenderer>().sortingLayerID = transform.root.GetComponent<Canvas>().sortingLayerID;
                    shine.GetComponent<SpriteRenderer>().sortingOrder = transform.root.GetComponent<Canvas>().sortingOrder + 1;

                    GameObject p1 = new GameObject(p.ToString() + "_pet_0");
                    var sr2 = p1.AddComponent<SpriteRenderer>();
                    sr2.sprite = StoreGeneral.instance.pets[33];
                    p1.transform.SetParent(o.transform);
                    p1.transform.localScale = Vector3.one * 0.85f;
                    p1.transform.localPosition = new Vector3(0.248f, -0.11f, -0.3f);
                    p1.GetComponent<SpriteRenderer>().sortingLayerID = transform.root.GetComponent<Canvas>().sortingLayerID;
                    p1.GetComponent<SpriteRenderer>().sortingOrder = transform.root.GetComponent<Canvas>().sortingOrder + 1;

                    GameObject p2 = new GameObject(p.ToString() + "_pet_1");
                    var sr3 = p2.AddComponent<SpriteRenderer>();
                    sr3.sprite = StoreGeneral.instance.pets[34];
                    p2.transform.SetParent(o.transform);
                    p2.transform.localScale = new Vector3(-1, 1, 1) * 0.85f;
                    p2.transform.localPosition = new Vector3(-0.362f, 0.231f, -0.2f);
                    p2.GetComponent<SpriteRenderer>().sortingLayerID = transform.root.GetComponent<Canvas>().sortingLayerID;
                    p2.GetComponent<SpriteRenderer>().sortingOrder = transform.root.GetComponent<Canvas>().sortingOrder + 1;
                }
                else
                if (order[p] == -6 || order[p] == -7 || order[p] == -8)
                {
                    spec = true;

                    if (order[p] == -7)
                    {
                        GameObject shine = new GameObject(p.ToString() + "_shine");
                        var sr = shine.AddComponent<SpriteRenderer>();
                        sr.sprite = this.shine.GetComponent<Image>().sprite;
                        shine.transform.SetParent(o.transform);
                        shine.transform.localScale = Vector3.one * 0.663f;
                        shine.transform.localPosition = Vector3.zero;
                        shine.GetComponent<SpriteRenderer>().sortingLayerID = transform.root.GetComponent<Canvas>().sortingLayerID;
                        shine.GetComponent<SpriteRenderer>().sortingOrder = transform.root.GetComponent<Canvas>().sortingOrder + 1;
                    }

                    GameObject p1 = new GameObject(p.ToString() + "_pet_0");
                    var sr2 = p1.AddComponent<SpriteRenderer>();
                    sr2.sprite = this.rune;
                    p1.transform.SetParent(o.transform);
                    p1.transform.localScale = Vector3.one * 0.65f;
                    p1.transform.localPosition = new Vector3(0, 0, -0.1f);
                    p1.GetComponent<SpriteRenderer>().sortingLayerID = transform.root.GetComponent<Canvas>().sortingLayerID;
                    p1.GetComponent<SpriteRenderer>().sortingOrder = transform.root.GetComponent<Canvas>().sortingOrder + 1;
                }
                else
                    greys = true;

                // SetParent keeps the world transform here, so the local scale read below
                // compensates for the parent. With a parent world scale of 2, localScale becomes
                // 0.5 and size is 0.5.
                o.transform.SetParent(transform);

                if (!spec)
                {
                    var sr = o.AddComponent<SpriteRenderer>();
                    sr.sprite = s;

                    // Only plain pet entries are greyed when not owned. The empty slot keeps its
                    // default material.
                    if (greys)
                        o.GetComponent<SpriteRenderer>().material = PetStats.PetAvailable(order[p]) ? originalMaterialSprite : greyscaleMaterialSprite;

                    // One above the root canvas's sorting order, so the sprites draw in front of
                    // that canvas.
                    o.GetComponent<SpriteRenderer>().sortingLayerID = transform.root.GetComponent<Canvas>().sortingLayerID;
                    o.GetComponent<SpriteRenderer>().sortingOrder = transform.root.GetComponent<Canvas>().sortingOrder + 1;
                }

                pets.Add(o);

                if (s != null)
                {
                    // Shifts the sprite so it lines up whatever its pivot. x measures the pivot
                    // from the rect center and y from 40% of the height, both in world units. For
                    // a 200x200 sprite at 100 pixels per unit with pivot (100, 100), the offset is
                    // (0, 0.2, 0).
                    offsets.Add(new Vector3((s.pivot.x - (s.rect.width * 0.5f)) / s.pixelsPerUnit, (s.pivot.y - (s.rect.height * 0.4f)) / s.pixelsPerUnit, 0));

                    // Pet entries get the marker as child 0, because no other child exists yet.
                    // Update and UpdateLabel toggle it as rewards become ready.
                    if (order[p] >= 0)
                    {
                        GameObject exc = new GameObject();
                        exc.transform.SetParent(o.transform);
                        exc.AddComponent<SpriteRenderer>().sprite = excl;
                        exc.transform.localPosition = new Vector3(0.3f, 0.2f, -0.1f);
                        exc.transform.localScale = Vector3.one * 0.35f;
                        exc.GetComponent<SpriteRenderer>().sortingLayerID = transform.root.GetComponent<Canvas>().sortingLayerID;
                        exc.GetComponent<SpriteRenderer>().sortingOrder = transform.root.GetComponent<Canvas>().sortingOrder + 1;
                        exc.SetActive(PetStats.CollectAvailable(order[p]));
                    }
                }
                else
                    offsets.Add(Vector3.zero);

                // size comes only from the first entry ever made. Every entry starts at 0.975 of
                // it, and Refresh later enlarges the current one.
                if (size < 0)
                    size = o.transform.localScale.x;

                pets[p].transform.localScale = Vector3.one * size * 0.975f;
                // Initial spread: entry p sits (p - currentPos) * sep from the center, so with
                // currentPos 3, entry 5 starts 3 world units to the right.
                pets[p].transform.position = new Vector3((p - currentPos) * sep, height, transform.position.z) + offsets[p];
            }

            // Places the entries at once for the first frame.
            Refresh();
        }
    }

    /// <summary>
    /// Projects a screen point onto the carousel plane: a plane through this object's position
    /// facing -z, met by the main camera's ray through the point. Drag and fling distances are
    /// measured in this world space.
    /// </summary>
    private Vector3 GetPos(Vector3 _screen)
    {
        Ray ray = Camera.main.ScreenPointToRay(_screen);
        Plane p = new Plane(Vector3.forward * -1, transform.position);
        float ret = 0f;
        p.Raycast(ray, out ret);

        Vector3 hitPoint = ray.GetPoint(ret);

        return hitPoint;
    }

    /// <summary>
    /// Starts following the pointer. It records the scroll position and the pointer's world point,
    /// and clears the target state.
    /// </summary>
    public void InitializeDrag()
    {
        onDrag = true;

        tempCurrentPos = currentPos;

        lastDrag = Input.mousePosition;
        dragPos = Input.mousePosition;
        dragPosW = GetPos(dragPos);
        target = -1;
        targetTime = -1;
    }

    public void StopDrag()
    {

    }

    /// <summary>
    /// Moves every entry one step toward its resting state. The entry at the rounded position heads
    /// for 2.25 times size at endPosM, which is centered at x 0 with z equal to height. All other
    /// entries head for 0.975 times size at their slot endPos. Progress is recovered from the
    /// current scale with InverseLerp and advanced by ten times the frame time, and position uses
    /// the same progress. With size 1 and a 1/60 s frame, a newly current entry grows from 0.975 to
    /// about 1.19 in one frame.
    /// </summary>
    private void Refresh()
    {
        for (int p = 0; p < pets.Count; ++p)
        {
            int rp = Mathf.RoundToInt(currentPos);
            Vector3 endPos = new Vector3((p - currentPos) * sep, height, 0) + offsets[p];
            Vector3 endPosM = new Vector3(0, height, height) + offsets[p];
            float lss = Mathf.InverseLerp((rp == p ? 0.975f : 2.25f) * size, (rp == p ? 2.25f : 0.975f) * size, pets[p].transform.localScale.x);
            pets[p].transform.localScale = Vector3.Lerp(Vector3.one * (rp == p ? 0.975f : 2.25f) * size, Vector3.one * (rp == p ? 2.25f : 0.975f) * size, lss + Time.deltaTime * 10);
            pets[p].transform.position = Vector3.Lerp(rp == p ? endPos : endPosM, rp == p ? endPosM : endPos, lss + Time.deltaTime * 10);

            // The halo child shows only on the current entry and turns at 15 degrees per second.
            if (order[p] == -4 || order[p] == -5 || order[p] == -7)
            {
                pets[p].transform.GetChild(0).gameObject.SetActive(p == rp);
                pets[p].transform.GetChild(0).Rotate(new Vector3(0, 0, Time.deltaTime * 15));
            }
        }
    }

    /// <summary>
    /// Updates the owned-pet counter and forces a label rebuild.
    /// </summary>
    public void RefreshInfo()
    {
        petCounterNum.text = PetStats.GetAvailablePets().Length.ToString("00");

        UpdateLabel(true);
    }

    /// <summary>
    /// Index of the current entry: currentPos rounded, then held inside order, so overscrolling
    /// past either end still names the end entry. For example, 2.6 gives 3 and -0.4 gives 0.
    /// </summary>
    private int clampedCurrentPos
    {
        get
        {
            return Mathf.Clamp(Mathf.RoundToInt(currentPos), 0, order.Count - 1);
        }
        set
        {
        }
    }

    /// <summary>
    /// Jumps straight to a pet's entry. Refresh then animates the objects toward it.
    /// </summary>
    public void GoAndShine(PetStats.PetEnum _pet)
    {
        currentPos = order.IndexOf((int)_pet);
        ShineCurrent();
    }

    void Update()
    {
        // Runs when the wall-clock second changes, and only on pet entries. If a reward has just
        // become ready, it shows the marker and rebuilds the label. Otherwise it ticks the
        // countdown for timed rewards.
        if (seconds != DateTime.Now.Second && realIndex >= 0)
        {
            if (PetStats.CollectAvailable(realIndex) && !pets[clampedCurrentPos].transform.GetChild(0).gameObject.activeSelf)
            {
                pets[clampedCurrentPos].transform.GetChild(0).gameObject.SetActive(PetStats.CollectAvailable(realIndex));
                UpdateLabel(true);
            }
            else
                if (!PetStats.CollectAvailable(realIndex))
            {
                if (PetStats.GetReward(realIndex).time > 0)
                    clock.text = GetCounter(realIndex);
            }
        }

        seconds = DateTime.Now.Second;

        // Pulses the info button between 0.9 and 1.1 scale, one full cycle per second.
        if (infoButton.activeSelf)
            infoButton.transform.localScale = Vector3.one * Mathf.Lerp(0.9f, 1.1f, Mathf.PingPong(Time.timeSinceLevelLoad * 2f, 1));

        lastDrag = Input.mousePosition;

        float lastCurrentPos = currentPos;

        // During a drag the position follows the pointer. Dragging 3 world units right from a
        // start of 5 gives 5 - 3 / 1.5 = 3, so the content moves with the pointer.
        if (onDrag)
        {
            speed = 0;

            Vector3 dp = dragPosW;
            Vector3 np = GetPos(Input.mousePosition);

            float d = (np - dp).x;

            currentPos = tempCurrentPos - d / sep;
        }
        else
        {
            // Fling movement. Speed loses five times the frame time of its value each frame, so at
            // 60 frames per second it keeps about 92% per frame.
            currentPos += speed * Time.deltaTime;

            speed = Mathf.Lerp(speed, 0, Time.deltaTime * 5);

            // Past either end, the fling stops and the position eases back at 18 entries per
            // second until it is inside the range.
            if (currentPos < 0)
            {
                currentPos += Time.deltaTime * 18;
                speed = 0;
            }

            if (currentPos > order.Count - 1)
            {
                currentPos -= Time.deltaTime * 18;
                speed = 0;
            }
        }

        // Equips the current entry if allowed, then animates. UpdateLabel rebuilds only when the
        // entry changed.
        PickPet(order[clampedCurrentPos]);

        Refresh();

        UpdateLabel();

        // Halo handling. sid is the last entry holding shinyPet. doShine clears as soon as the
        // carousel rests elsewhere, so the halo shown this frame goes away on the next. While the
        // carousel stays on the shiny entry, the halo stays on, following that entry and rotating.
        if (doShine)
        {
            int sid = -1;
            for (int j = 0; j < order.Count; ++j)
            {
                if (order[j] == shinyPet)
                    sid = j;
            }

            bool instant = order[clampedCurrentPos] == shinyPet;

            shine.GetComponent<Image>().color = Color.white;

            if (!instant)
                doShine = false;

            if (!shine.activeSelf)
                shine.SetActive(true);

            shine.transform.position = pets[sid].transform.position;

            shine.transform.Rotate(new Vector3(0, 0, Time.deltaTime * 15));
        }
        else
            if (shine.activeSelf)
            shine.SetActive(false);
    }

    /// <summary>
    /// Formats the time left until a pet's reward as hours, minutes and seconds: the reward time
    /// minus the seconds elapsed since the pet's stored time. With a reward time of 3600 and 900 s
    /// elapsed, rest is 2700 and the text is 00:45:00. Hours do not wrap, so 90000 s shows
    /// 25:00:00, and a negative rest gives ???.
    /// </summary>
    private static string GetCounter(int _pet)
    {
        string counter = "???";
        int ns = PetStats.NowSeconds();
        int rest = ns - PetStats.GetPetTime(_pet);
        rest = PetStats.GetRewardTime(_pet) - rest;
        if (rest >= 0)
        {
            counter = ((rest) / 3600).ToString("00") + ":";
            counter += ((rest / 60) % 60).ToString("00") + ":";
            counter += (rest % 60).ToString("00");
        }
        return counter;
    }

    /// <summary>
    /// Records the entry code, but only the empty slot or an owned pet becomes selected and
    /// PetStats.pet. Scrolling across locked pets or product entries leaves the last valid choice
    /// equipped.
    /// </summary>
    private void PickPet(int _index)
    {
        index = _index;

        if (index == -1 || (index >= 0 && PetStats.PetAvailable(index)))
        {
            selected = index;

            PetStats.pet = selected;
        }
    }

    /// <summary>
    /// Opens the level-up confirmation, child 1 of the level panel, only when the player has both
    /// the soul cost and the feather cost. Otherwise the click just plays its sound.
    /// </summary>
    public void PurchaseLevel()
    {
        Audio.instance.Play(Audio.Clips.Button);
        if (Stats.souls < PetStats.GetCost(realIndex).souls ||
            Stats.feathers < PetStats.GetCost(realIndex).feathers)
            return;

        level.transform.GetChild(1).gameObject.SetActive(true);
    }

    /// <summary>
    /// Pays for the level through PetStats, then forces a rebuild so the tokens and price show the
    /// new level.
    /// </summary>
    public void ConfirmPurchaseLevel()
    {
        PetStats.PayLevel(realIndex);

        UpdateLabel(true);

        Audio.instance.Play(Audio.Clips.ButtonBuy);
    }

    /// <summary>
    /// Entry code under the carousel.
    /// </summary>
    private int realIndex
    {
        get
        {
            return order[clampedCurrentPos];
        }
        set
        {
        }
    }

    public void SPLink()
    {
        Application.OpenURL(ServerConfigs.GetString("sandpWeb", "http://www.partner-studio.example/"));
    }
    public void NDLink()
    {
        Application.OpenURL("https://www.youtube.com/watch?v=nF27GfznBO4");
    }


    public GameObject nandd;
    public GameObject nandd2;

    /// <summary>
    /// Rebuilds the info panel for the current entry, but only when the entry differs from
    /// lastIndex or _force is set. Everything is reset first. Then one branch fills the title,
    /// description and buttons for owned pets, locked pets, social entries or product entries.
    /// Finally the description Text objects are shown or hidden by state, and all of them receive
    /// the same text.
    /// </summary>
    public void UpdateLabel(bool _force = false)
    {
        int id = realIndex;

        if (id != lastIndex || _force)
        {
            string desc = string.Empty;
            descriFinal = string.Empty;

            extra = string.Empty;

            bool iap = false;

            bool clockPetics = false;

            bool active = false;

            Color desc3_color = desc3_color1;

            // Skill icons follow realIndex, which equals id here.
            SetSkills();

            labelBackground.gameObject.SetActive(true);
            descripcion3b.gameObject.SetActive(false);
            descripcion4.gameObject.SetActive(false);
            descripcion5.gameObject.SetActive(false);
            descripcion6.gameObject.SetActive(false);
            descri.gameObject.SetActive(true);
            clock.gameObject.SetActive(false);

            // Facebook button after entry 35's step is done. Twitter button after entry 36's step
            // is done, and always for entries 33 and 34. Share button only for owned pets while
            // neither social button is showing.
            sfacebook.SetActive(id == 35 && Stats.doneFacebook);
            stwitter.SetActive(id == 36 && Stats.doneTwitter || (id == 34 || id == 33));
            share.gameObject.SetActive(id >= 0 && PetStats.PetAvailable(id) && !sfacebook.activeSelf && !stwitter.activeSelf);

            Audio.instance.PlayQuick(Audio.Clips.Jackpot);

            nandd.SetActive(false);
            nandd2.SetActive(false);

            if (id >= 0)
            {
                mLabel.gameObject.SetActive(false);
                petLabel.gameObject.SetActive(true);
                petLabel2.gameObject.SetActive(true);

                // The s_p panel is shown only for owned pet 1, and the nandd objects only for
                // owned pets 19 and 20.
                sandp.SetActive(id == 1 && PetStats.PetAvailable(id));

                nandd.SetActive(id == 19 && PetStats.PetAvailable(id));
                nandd2.SetActive(id == 20 && PetStats.PetAvailable(id));

                // Uppercases the pet name and strips the fixed prefix.
                petLabel.text = PetStats.GetName(id).ToUpper().Replace("MIIMO ", string.Empty);

                string descFarm = PetStats.GetFarmText(id);

                // When a pet has more than one in-game skill, the farm text is replaced by the
                // first skill text and the next GetSkillText call receives true. With fewer skills
                // it receives false.
                var skills = PetStats.GetIngameSkills(id);

                int addSkill = 0;

                if (skills.Length > 1)
                {
                    descFarm = PetStats.GetSkillText(id, false);
                    ++addSkill;
                }

                desc += descFarm;
                if (!string.IsNullOrEmpty(desc))
                    desc += "\n";
                desc += PetStats.GetSkillText(id, addSkill == 1);

                if (PetStats.PetAvailable(id))
                {
                    pets[clampedCurrentPos].GetComponent<SpriteRenderer>().material = originalMaterialSprite;
                    labelBackground.material = originalMaterial;
                    desc3_color = desc3_color1;

                    // Reward ready: show the collect panel with the soul amount and either the
                    // pinata count or the feather count, swap in the matching icon, and turn on
                    // the entry's marker.
                    if (PetStats.CollectAvailable(id))
                    {
                        clockPetics = true;
                        collect.SetActive(true);
                        buy.SetActive(false);
                        level.SetActive(false);

                        clock.gameObject.SetActive(false);

                        counterSoul.text = PetStats.GetReward(id).souls.ToString();

                        bool pin = PetStats.GetReward(id).pinatas > 0;
                        iconRune.gameObject.SetActive(!pin);
                        iconPinata.gameObject.SetActive(pin);

                        if (pin)
                            counterFeather.text = PetStats.GetReward(id).pinatas.ToString();
                        else
                            counterFeather.text = PetStats.GetReward(id).feathers.ToString();

                        pets[clampedCurrentPos].transform.GetChild(0).gameObject.SetActive(true);
                    }
                    else
                    {
                        // No reward ready: show the countdown if this pet's reward is timed, and
                        // the level panel when the pet can level at all.
                        clock.gameObject.SetActive(PetStats.GetReward(id).time > 0);
                        clock.text = GetCounter(id);
                        pets[clampedCurrentPos].transform.GetChild(0).gameObject.SetActive(false);
                        level.transform.GetChild(1).gameObject.SetActive(false);
                        collect.SetActive(false);
                        buy.SetActive(false);
                        level.SetActive(PetStats.PetMaxLevel(realIndex) != 0);
                        clockPetics = PetStats.PetMaxLevel(realIndex) != 0;

                        // Filled tokens show the current level and empty ones the maximum, so
                        // level 2 of 5 lights filled tokens 0-1 and empty tokens 0-4. Child 2 of
                        // the level panel appears once the maximum is reached.
                        int curenpLevel = PetStats.GetLevel(id);
                        for (int p = 0; p < 7; ++p)
                            levelTokens[p].SetActive(p < curenpLevel);

                        int maxLevel = PetStats.PetMaxLevel(id);
                        for (int p = 0; p < 7; ++p)
                            levelTokensE[p].SetActive(p < maxLevel);

                        level.transform.GetChild(2).gameObject.SetActive(curenpLevel >= maxLevel && maxLevel > 0);

                        // The level price shows souls when there is a soul cost, otherwise
                        // feathers, with the matching icon. With no cost the price button is
                        // hidden.
                        var cost = PetStats.GetCost(id);
                        bool soul = cost.souls > 0;
                        int c = soul ? cost.souls : cost.feathers;
                        if (c > 0)
                        {
                            precioLevel.transform.parent.gameObject.SetActive(true);
                            precioLevel.transform.parent.GetChild(0).gameObject.SetActive(soul);
                            precioLevel.transform.parent.GetChild(1).gameObject.SetActive(!soul);
                            precioLevel.text = c.ToString();
                        }
                        else
                            precioLevel.transform.parent.gameObject.SetActive(false);
                    }
                }
                else
                {
                    // Locked pet: grey sprite and label, the second description colour, and the
                    // purchase panel, whose confirmation child 2 starts hidden.
                    pets[clampedCurrentPos].GetComponent<SpriteRenderer>().material = greyscaleMaterialSprite;
                    labelBackground.material = greyscaleMaterial;
                    desc3_color = desc3_color2;
                    var pinfo = PetStats.GetProductInfo(id);

                    buy.transform.GetChild(2).gameObject.SetActive(false);

                    iap = SetupProduct(pinfo);

                    iap = false;

                    collect.SetActive(false);
                    level.SetActive(false);
                }
                if (infoButton.activeSelf)
                    infoButton.SetActive(false);

                // Entries 31 and 49 show the download button with one of two labels depending on
                // ownership. Their descriFinal replaces any text SetupProduct set.
                bool hop = id == 31 || id == 49;
                downloadHop.SetActive(hop);
                string lab = (id == 31 && PetStats.PetAvailable(31) || id == 49 && PetStats.PetAvailable(49)) ? Localization.GetText(58) : Localization.GetText(427);

                // The text is written only when it differs.
                if (hop && downloadHopText.text != lab)
                    downloadHopText.text = lab;

                if (id == 31)
                {
                    descriFinal = PetStats.PetAvailable(31) ? Localization.GetText(440) : Localization.GetText(441);
                }
                else if (id == 49)
                {
                    descriFinal = PetStats.PetAvailable(49) ? Localization.GetText(488) : Localization.GetText(489);
                }



                // Entry 35 uses the download button for the Facebook action until that step is
                // done, then shows a completion text. Entry 36 does the same for Twitter. Either
                // way desc is replaced, dropping the skill text.
                if (id == 35)
                {
                    active = false;
                    downloadHop.SetActive(!Stats.doneFacebook);
                    if (Stats.doneFacebook)
                        desc = Localization.GetText(373);
                    else
                    {
                        downloadHopText.text = Localization.GetText(223);

                        desc = Localization.GetText(308) + "\n" + Localization.GetText(224);
                    }
                }

                if (id == 36)
                {
                    active = false;
                    downloadHop.SetActive(!Stats.doneTwitter);
                    if (Stats.doneTwitter)
                        desc = Localization.GetText(373);
                    else
                    {
                        downloadHopText.text = Localization.GetText(226);

                        desc = Localization.GetText(309) + "\n" + Localization.GetText(224);
                    }
                }
            }
            else
            {
                // Non-pet entries use the single mLabel heading and hide the pet-only panels.
                downloadHop.SetActive(false);

                mLabel.gameObject.SetActive(true);
                petLabel.gameObject.SetActive(false);
                petLabel2.gameObject.SetActive(false);

                sandp.SetActive(false);

                collect.SetActive(false);
                buy.SetActive(false);
                level.SetActive(false);
                labelBackground.material = originalMaterial;
                desc3_color = desc3_color1;

                // The empty slot shows only its heading, with no label background.
                if (id == -1)
                {
                    labelBackground.gameObject.SetActive(false);
                    mLabel.text = Localization.GetText(230);
                }
                else
                if (id == -5)
                {
                    mLabel.text = Localization.GetText(361);
                    desc = Localization.GetText(363) + "\n" + Localization.GetText(364);
                    iap = SetupProduct(Pack2Product());

                    iap = false;
                }
                else
                if (id == -6 || id == -7 || id == -8)
                {
                    // Rune count for each bundle code. It goes into the heading and into the {0}
                    // of the description template.
                    string runes = string.Empty;
                    switch (id)
                    {
                        case -6:
                            runes = "60";
                            break;
                        case -7:
                            runes = "150";
                            break;
                        case -8:
                            runes = "400";
                            break;
                    }

                    string ldesc = Localization.GetText(385).Replace("{0}", runes);

                    mLabel.text = runes + " " + Localization.GetText(386);
                    desc = ldesc;
                    iap = SetupProductMiddle(RuneProduct(id));

                    iap = false;
                }
                else
                if (id == -4)
                {
                    mLabel.text = Localization.GetText(362);
                    desc = Localization.GetText(365) + "\n" + Localization.GetText(366);
                    iap = SetupProduct(Pack1Product());

                    iap = false;
                }
            }

            // The note is appended inside a rich-text colour tag built from the current colour's
            // six-digit RGB hex.
            if (extra != string.Empty)
                desc += "\n<color=#" + ColorUtility.ToHtmlStringRGB(desc3_color) + ">" + extra + "</color>";


            // 3b shows while the reward or level area is up and 5 when active is set. Otherwise 4
            // shows when a price is shown and 6 when none is.
            descripcion3b.gameObject.SetActive(clockPetics);
            descripcion4.gameObject.SetActive(iap && !active && !clockPetics);
            descripcion5.gameObject.SetActive(active);
            descripcion6.gameObject.SetActive(!iap && !active && !clockPetics);

            descripcion3b.text = desc;
            descripcion4.text = desc;
            descripcion5.text = desc;
            descripcion6.text = desc;

            descri.text = descriFinal;
        }

        // Recorded even when nothing was rebuilt, so the next call compares against the current
        // entry.
        lastIndex = id;
    }

    /// <summary>
    /// Product info for the -4 entry, marked as an in-app purchase.
    /// </summary>
    private PetStats.PetProductInfo Pack1Product()
    {
        return new PetStats.PetProductInfo()
        {
            iap = true,
            product = Purchases.products[Purchases.Products.PackYT],
            prProduct = Purchases.Products.PackYT
        };
    }

    /// <summary>
    /// Product info for the -5 entry, marked as an in-app purchase.
    /// </summary>
    private PetStats.PetProductInfo Pack2Product()
    {
        return new PetStats.PetProductInfo()
        {
            iap = true,
            product = Purchases.products[Purchases.Products.Pack2],
            prProduct = Purchases.Products.Pack2
        };
    }

    /// <summary>
    /// Maps each rune code to its store product. Any other code leaves the product unset while iap
    /// is still true.
    /// </summary>
    private PetStats.PetProductInfo RuneProduct(int _rindex)
    {
        PetStats.PetProductInfo pinfo = new PetStats.PetProductInfo();

        pinfo.iap = true;
        switch (_rindex)
        {
            case -6:
                pinfo.product = Purchases.products[Purchases.Products.Runes2];
                pinfo.prProduct = Purchases.Products.Runes2;
                break;
            case -7:
                pinfo.product = Purchases.products[Purchases.Products.Runes3];
                pinfo.prProduct = Purchases.Products.Runes3;
                break;
            case -8:
                pinfo.product = Purchases.products[Purchases.Products.Runes4];
                pinfo.prProduct = Purchases.Products.Runes4;
                break;
        }

        return pinfo;
    }

    /// <summary>
    /// Opens the in-game currency confirmation when the pet's soul price is positive and
    /// affordable, or its rune price is positive and covered by Stats.feathers. A pet with neither
    /// price never opens it.
    /// </summary>
    public void BuySoul()
    {
        Audio.instance.Play(Audio.Clips.Button);
        var pinfo = PetStats.GetProductInfo(realIndex);

        if (pinfo.soulPrice > 0 && Stats.souls >= pinfo.soulPrice ||
            pinfo.runePrice > 0 && Stats.feathers >= pinfo.runePrice)
        {
            buy.transform.GetChild(2).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Repeats the affordability check from BuySoul before buying. On success the new pet gets the
    /// halo; otherwise the confirmation closes. In both cases RefreshInfo updates the counter and
    /// the label.
    /// </summary>
    public void ConfirmBuy()
    {
        var pinfo = PetStats.GetProductInfo(realIndex);

        if (pinfo.soulPrice > 0 && Stats.souls >= pinfo.soulPrice ||
            pinfo.runePrice > 0 && Stats.feathers >= pinfo.runePrice)
        {
            Audio.instance.Play(Audio.Clips.ButtonBuy);
            PetStats.BuyPet(realIndex);
            ShineCurrent();
        }
        else
        {
            Audio.instance.Play(Audio.Clips.Button);

            buy.transform.GetChild(2).gameObject.SetActive(false);
        }

        RefreshInfo();
    }

    /// <summary>
    /// Shows one icon per skill group the current pet belongs to. Each row of the local table,
    /// which hides the order field, is a group. A row matches when either of the pet's first two
    /// in-game skills appears in it, and its icon is hudPetSkills at the row's first skill.
    /// Dsimphony is in four rows, so a pet with it lights four slots.
    /// </summary>
    private void SetSkills()
    {
        // Non-pet entries hide the first four slots.
        if (realIndex < 0)
        {
            skillsImg[0].gameObject.SetActive(false);
            skillsImg[1].gameObject.SetActive(false);
            skillsImg[2].gameObject.SetActive(false);
            skillsImg[3].gameObject.SetActive(false);
            return;
        }

        int count = 0;
        var skills = PetStats.GetIngameSkills(realIndex);

        PetStats.PetSkills[][] order = new PetStats.PetSkills[][]{
            new PetStats.PetSkills[]{ PetStats.PetSkills.ExtraStars},                                               // x2Stars              0
            new PetStats.PetSkills[]{ PetStats.PetSkills.ExtraRune},                                                // x2Rune               1
            new PetStats.PetSkills[]{ PetStats.PetSkills.ShieldRegen, PetStats.PetSkills.Shield, PetStats.PetSkills.Dsimphony},    // Shield               2
            new PetStats.PetSkills[1],
            new PetStats.PetSkills[]{ PetStats.PetSkills.SpecialFever},                                             // SpecialFever         4
            new PetStats.PetSkills[]{ PetStats.PetSkills.Thunder, PetStats.PetSkills.KillEnemies, PetStats.PetSkills.Dsimphony},              // Thunder              5
            new PetStats.PetSkills[]{ PetStats.PetSkills.Wings, PetStats.PetSkills.Dsimphony},                      // Wings                6
            new PetStats.PetSkills[]{ PetStats.PetSkills.Magnetism, PetStats.PetSkills.Dsimphony},                  // Hypnotic Magnetism   7
            new PetStats.PetSkills[]{ PetStats.PetSkills.FinalDash},                                                // Final Dash           8
            new PetStats.PetSkills[]{ PetStats.PetSkills.StartDash},                                                // Start Dash           9
            new PetStats.PetSkills[]{ PetStats.PetSkills.Lucky, PetStats.PetSkills.Naishys, PetStats.PetSkills.Presents},                     // Pygmy's Power        10
			new PetStats.PetSkills[]{ PetStats.PetSkills.ExtraPoints},                                              // Count                11
            new PetStats.PetSkills[]{ PetStats.PetSkills.NoGreenFire},                                              // Elegant              12
            new PetStats.PetSkills[]{ PetStats.PetSkills.Presents},                                                 // Santa                13
            new PetStats.PetSkills[]{ PetStats.PetSkills.SpreadLove},                                               // Hear                 14
            new PetStats.PetSkills[]{ PetStats.PetSkills.Polymorph, PetStats.PetSkills.TurnStars, PetStats.PetSkills.Clouds, PetStats.PetSkills.Sweets, PetStats.PetSkills.Hallomorph, PetStats.PetSkills.SpreadLove, PetStats.PetSkills.TurnHearts, PetStats.PetSkills.TurnCookies, PetStats.PetSkills.SpreadLove, PetStats.PetSkills.Naishys }}; // Halloween 15

        // Rows are visited in table order, so the icons appear in that order.
        foreach (var s in order)
        {
            bool add = false;
            foreach (var a in s)
            {
                if (skills.Length > 0)
                {
                    if (a == skills[0].skill || (skills.Length > 1 && skills[1].skill == a))
                        add = true;
                }
            }

            if (add)
            {
                skillsImg[count].gameObject.SetActive(true);
                skillsImg[count].transform.GetChild(1).GetComponent<Image>().sprite = StoreGeneral.instance.hudPetSkills[(int)s[0]];
                ++count;
            }
        }

        // Hides every slot past the last one filled.
        for(int i=0; i<skillsImg.Length; ++i)
        {
            if (count < i + 1)
                skillsImg[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Starts a store purchase for the current entry. Pack and rune codes replace the PetStats info
    /// with their own product info.
    /// </summary>
    public void Purchase()
    {
        Audio.instance.Play(Audio.Clips.Button);

        PetStats.PetProductInfo pinfo = PetStats.GetProductInfo(realIndex);

        if (realIndex == -4)
            pinfo = Pack1Product();

        if (realIndex == -5)
            pinfo = Pack2Product();

        if (realIndex == -6 || realIndex == -7 || realIndex == -8)
            pinfo = RuneProduct(realIndex);

        Purchases.Purchase(pinfo.prProduct);
    }

    /// <summary>
    /// Price layout for rune bundles. It hides the currency price, the store price and the
    /// confirmation, then shows the centered child 3 with the store price once the product is
    /// initialized, or sets extra to a localized note. It returns whether a price is shown.
    /// </summary>
    private bool SetupProductMiddle(PetStats.PetProductInfo _info)
    {
        bool iap = false;

        buy.SetActive(true);
        buy.transform.GetChild(0).gameObject.SetActive(false);
        buy.transform.GetChild(1).gameObject.SetActive(false);
        buy.transform.GetChild(3).gameObject.SetActive(false);

        bool iapActive = _info.product.initialized;

        if (!Stats.noads)
            descriFinal = Localization.GetText(16);

        if (iapActive)
        {
            Product unityProduct = _info.product;
            buy.transform.GetChild(3).gameObject.SetActive(true);
            buy.transform.GetChild(3).GetChild(0).GetComponent<Text>().text = unityProduct.price;
            iap = true;
        }
        else
        {
            extra = Localization.GetText(170);

            buy.transform.GetChild(3).gameObject.SetActive(false);
        }

        return iap;
    }

    /// <summary>
    /// Fills the buy panel and returns whether any price is shown. Child 0 shows an in-game price,
    /// souls taking precedence over runes, with child 1 or 2 as the icon. Child 1 shows the store
    /// price when the product is initialized. extra is then chosen by precedence, each later rule
    /// overwriting the earlier: a base note for pet entries, then the product's own spText, then
    /// achievement progress.
    /// </summary>
    private bool SetupProduct(PetStats.PetProductInfo _info)
    {
        bool iap = false;

        buy.SetActive(true);

        buy.transform.GetChild(1).gameObject.SetActive(false);
        buy.transform.GetChild(3).gameObject.SetActive(false);

        if (_info.soulPrice > 0)
        {
            buy.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = _info.soulPrice.ToString();
            buy.transform.GetChild(0).gameObject.SetActive(true);
            buy.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
            buy.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);
            iap = true;
        }
        else
        if (_info.runePrice > 0)
        {
            buy.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = _info.runePrice.ToString();
            buy.transform.GetChild(0).gameObject.SetActive(true);
            buy.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
            buy.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(true);
            iap = true;
        }
        else
            buy.transform.GetChild(0).gameObject.SetActive(false);

        // True when the current entry is one of the pinata pets, which switches the notes used
        // below.
        bool isLeague = false;
        foreach (var l in PetStats.GetPinataPets())
            isLeague = isLeague || l == realIndex;

        if (_info.iap)
        {
            bool iapActive = _info.product.initialized;

            if (!Stats.noads)
                descriFinal = Localization.GetText(16);

            if (iapActive)
            {
                Product unityProduct = _info.product;
                buy.transform.GetChild(1).gameObject.SetActive(true);
                buy.transform.GetChild(1).GetChild(0).gameObject.SetActive(false);
                buy.transform.GetChild(1).GetChild(2).gameObject.SetActive(false);
                buy.transform.GetChild(1).GetChild(3).gameObject.SetActive(false);

                buy.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = unityProduct.price;
                buy.transform.GetChild(1).GetChild(1).GetComponent<Text>().color = Color.red;

                buy.transform.GetChild(1).GetChild(2).GetComponent<Text>().text = _info.product.priceNC;

                iap = true;
            }
            else
            {
                extra = Localization.GetText(170);

                buy.transform.GetChild(1).gameObject.SetActive(false);
            }
        }
        else
        {
            buy.transform.GetChild(1).gameObject.SetActive(false);
        }

        // Pet entries get one of two base notes depending on isLeague. Negative entries keep the
        // note set above, if any.
        if (realIndex >= 0)
        {
            if (isLeague)
                extra = Localization.GetText(306);
            else
                extra = Localization.GetText(305);
        }

        // A product-specific text overrides the base note. Non-pinata pets get the base note
        // appended on a new line.
        if (_info.spText != null && _info.spText != string.Empty)
        {
            extra = _info.spText;

            if (!isLeague)
                extra += (extra == string.Empty ? string.Empty : "\n") + Localization.GetText(305);
        }

        // An achievement requirement overrides both. Days-played goals show the days left and
        // others the floored percentage, so progress 0.437 shows 43%. Pinata pets then get one
        // note appended directly; others get another on a new line.
        if (_info.achievement != 0)
        {
            if (Achievements.achievements[_info.achievement].value == MissionManagement.Values.DaysPlayed)
                extra = Achievements.achievements[_info.achievement].TypeToDescription() + " <color=#2E9C9C>(" + Localization.GetText(407).Replace("{0}", Achievements.achievements[_info.achievement].NumLeft().ToString()) + ")</color> ";
            else
                extra = Achievements.achievements[_info.achievement].TypeToDescription() + " <color=#2E9C9C>(" + Mathf.FloorToInt(Achievements.achievements[_info.achievement].GetPercent() * 100f).ToString() + "%)</color> ";

            if (isLeague)
                extra += Localization.GetText(312);
            else
                extra += (extra == string.Empty ? string.Empty : "\n") + Localization.GetText(305);
        }

        return iap;
    }

    /// <summary>
    /// Claims the current pet's reward. It spawns a particle effect at the entry's position with z
    /// set to 0, a rune effect when the reward includes feathers and a star effect otherwise. Then
    /// it hands the claim to PetStats and rebuilds the label. It uses index, which PickPet in
    /// Update keeps equal to the current entry.
    /// </summary>
    public void Collect()
    {
        // Resetting seconds makes the next Update run its per-second reward check at once.
        seconds = -1;
        Audio.instance.Play(Audio.Clips.Prize);

        Vector3 p1pos = pets[order.IndexOf(index)].transform.position;
        p1pos.z = 0;



        EntityPool.Spawn(PetStats.GetReward(index).feathers > 0 ? "runes_party" : "stars_party", p1pos, Quaternion.Euler(-90, 0, 0));

        PetStats.Collect(index);

        PetStats.CheckNotification();

        UpdateLabel(true);
    }
}
