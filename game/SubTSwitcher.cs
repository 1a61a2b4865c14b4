/*
 * Shows timed subtitles over motion-comic clips by picking one line per frame from hard-coded
 * tables of time windows and language codes. A caller starts a clip with StartSubSync, which
 * snapshots the language index from LanguageEvents.current, moves the box back to its bottom
 * placement, sets motionComicIndex and rewinds the clock to -0.5. From then on Update advances the
 * clock with unscaled time each frame and walks that clip's threshold chain to choose a line or a
 * blank. Every chosen string goes through DisplayLine, which writes it into each element of
 * textBoxes and reapplies the font settings for the snapshotted language. EndSubSync sets
 * motionComicIndex back to zero, which makes Update return straight away, and blanks the boxes.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Requires a RectTransform on the same GameObject, because Start fetches one and StartSubSync and
/// clip 1 write its anchors. It also requires at least one entry in textBoxes, because Update
/// writes textBoxes[0].color directly. Nothing in this class assigns the two fonts or the two
/// colours, so they have to be set on the component before playback starts.
/// </summary>
public class SubTSwitcher : MonoBehaviour
{
    /// <summary>
    /// Gives other code access to this instance. It is assigned in Start, so it is null until some
    /// instance's Start has run. When several instances exist, the last one to run Start wins.
    /// </summary>
    public static SubTSwitcher current;
    /// <summary>
    /// DisplayLine gives every element the same text, font, size and spacing. Update recolours only
    /// element 0, so any further boxes keep whatever colour they already have.
    /// </summary>
    public Text[] textBoxes;
    /// <summary>
    /// Seconds of unscaled time since StartSubSync, compared each frame against the active clip's
    /// thresholds. It starts at -0.5, so every threshold is reached half a second later than its
    /// written value. For example, clip 2's first window (&gt; 0.6) opens about 1.1 s after
    /// StartSubSync. The field is public, so code outside this class can also move it.
    /// </summary>
    public float currentVideoClock;
    /// <summary>
    /// Selects which table Update follows. A value of 0 means idle: Update returns before touching
    /// the clock. Values 1 to 5 select the blocks below. Any other nonzero value advances the clock
    /// but matches no block, so nothing is written.
    /// </summary>
    public int motionComicIndex;

    /// <summary>
    /// Cached in Start so that StartSubSync and clip 1's windows can reposition the subtitle box
    /// without calling GetComponent every frame.
    /// </summary>
    RectTransform rectTrans;
    /// <summary>
    /// Copy of LanguageEvents.current.languageIndex, taken in StartSubSync. Update and DisplayLine
    /// read only this copy, so a language change during playback shows up only at the next
    /// StartSubSync. Codes 2 to 7 have a line in every window of every clip; code 1 has lines only
    /// in clips 2 to 5. A code with no branch gets no lines, but the blank windows still call
    /// DisplayLine and clear the boxes.
    /// </summary>
    int internalLanguageCode;
    /// <summary>
    /// DisplayLine's default font, used for every language code except 4 and 6.
    /// </summary>
    public Font orangeFont;
    /// <summary>
    /// Used by DisplayLine only for codes 4 and 6, whose strings in this file are the Japanese and
    /// Russian texts, together with their own sizes and spacing.
    /// </summary>
    public Font openFont;

    /// <summary>
    /// Applied to textBoxes[0] at the first narrated window of each clip. The colour stays after
    /// that window ends, because nothing resets it between windows or between clips.
    /// </summary>
    public Color red;
    /// <summary>
    /// Applied only in the later windows of clips 2, 3 and 4. Clips 1 and 5 never apply it, so
    /// after one of those clips the first box stays red until a later clip reaches its white
    /// window.
    /// </summary>
    public Color white;

    /// <summary>
    /// Registers the instance and caches the RectTransform. StartSubSync dereferences rectTrans
    /// whenever it gets past its language check, so this Start has to run before any such call.
    /// </summary>
    void Start()
    {
        current = this;

        // GetComponent returns null when the GameObject has no RectTransform. Every anchor write
        // in StartSubSync and in clip 1 depends on this reference.
        rectTrans = GetComponent<RectTransform>();
    }

    /// <summary>
    /// Each frame, advances the clock and tests the active clip's chain from its latest threshold
    /// down to its earliest; the first threshold the clock exceeds decides the output. Every frame
    /// inside a window therefore calls DisplayLine again with the same string. Short blank windows
    /// between lines clear the boxes, and the top branch of each clip keeps them clear once its
    /// lines are over. While the clock is still below a clip's earliest threshold, no branch
    /// matches and the boxes keep whatever they last held.
    /// </summary>
    void Update()
    {
        // Only an active clip advances the clock. The check comes first, so an idle component
        // leaves currentVideoClock frozen at its last value until StartSubSync rewinds it.
        if (motionComicIndex != 0)
        {
            // Unscaled time is independent of Time.timeScale, so the subtitles keep advancing even
            // when the game's time scale is changed, including when it is 0. At 60 frames per
            // second each frame adds roughly 0.0167 s.
            currentVideoClock += Time.unscaledDeltaTime;
        }
        else
        {
            // Nothing below this return runs while idle, so no text, colour or position is
            // written.
            return;
        }

        // Clip 1 has no branch for language code 1, and StartSubSync returns before selecting clip
        // 1 when the code is below 2. Thresholds such as 67.8 are double literals, so the float
        // clock is widened to double for those comparisons. Worked trace: at a clock of 50.0, the
        // checks against 74, 67.8, 67.1, 62.5, 61.5, 57.7, 56.7, 52.7 and 52.3 all fail, 47.5 is
        // the first to pass, and the 47.5 to 52.3 line is shown.
        if (motionComicIndex == 1)
        {
            if (currentVideoClock > 74f)
            {
                // Beyond 74 s the chain ends in this clear, which repeats every frame until
                // EndSubSync or another StartSubSync changes motionComicIndex.
                DisplayLine(string.Empty);
            }
            else if (currentVideoClock > 67.8)
            {
                // Language codes are tested one at a time. A code with no branch here writes
                // nothing during this window, so the boxes keep the text from the previous frame,
                // which after the 67.1 to 67.8 blank is normally empty.
                if (internalLanguageCode == 2)
                {
                    DisplayLine("Mais tout cela est sur le point de changer ...");
                }
                else if (internalLanguageCode == 3)
                {
                    DisplayLine("Aber all das wird sich bald ändern...");
                }
                else if (internalLanguageCode == 4)
                {
                    DisplayLine("しかし、それらすべては変わりつつある...");
                }
                else if (internalLanguageCode == 5)
                {
                    DisplayLine("Mas tudo isso está prestes a mudar... ");
                }
                else if (internalLanguageCode == 6)
                {
                    DisplayLine("Но все это скоро изменится ... ");
                }
                else if (internalLanguageCode == 7)
                {
                    DisplayLine("Pero todo eso está a punto de cambiar...");
                }
            }
            else if (currentVideoClock > 67.1)
            {
                // Blank windows like this one are what separate consecutive lines. Here it lasts
                // 0.7 s, from 67.1 to 67.8, which is about 42 frames at 60 frames per second.
                DisplayLine(string.Empty);
            }
            else if (currentVideoClock > 62.5)
            {
                if (internalLanguageCode == 2)
                {
                    DisplayLine("Ceux qui possèdent pour vivre vivent ceux qui travaillent pour gagner leur vie.");
                }
                else if (internalLanguageCode == 3)
                {
                    DisplayLine("Diejenigen, die für als Lebensunterhalt besitzen, herrschen über die, die arbeiten, um ihren Lebensunterhalt zu verdienen.");
                }
                else if (internalLanguageCode == 4)
                {
                    DisplayLine("生活をする上での規則を所有する人は、生活のために働く人を支配する。");
                }
                else if (internalLanguageCode == 5)
                {
                    DisplayLine("Quem possui pra viver governa quem trabalha pra viver.");
                }
                else if (internalLanguageCode == 6)
                {
                    DisplayLine("Те, кто зарабатывает на жизнь владением, правят теми, кто зарабатывает на жизнь работая.");
                }
                else if (internalLanguageCode == 7)
                {
                    DisplayLine("Aquellos que poseen para ganarse la vida gobiernan a los que trabajan para ganarse la vida.");
                }
            }
            else if (currentVideoClock > 61.5)
            {
                DisplayLine(string.Empty);
            }
            else if (currentVideoClock > 57.7)
            {
                if (internalLanguageCode == 2)
                {
                    DisplayLine("... mais s'est heurté à la violence.");
                }
                else if (internalLanguageCode == 3)
                {
                    DisplayLine("... aber sie wurden mit Gewalt angegriffen.");
                }
                else if (internalLanguageCode == 4)
                {
                    DisplayLine("...しかし暴力に遭った。");
                }
                else if (internalLanguageCode == 5)
                {
                    DisplayLine("...mas foram recebidos com violência.");
                }
                else if (internalLanguageCode == 6)
                {
                    DisplayLine("... но были встречены насилием.");
                }
                else if (internalLanguageCode == 7)
                {
                    DisplayLine("... pero fue recibida con violencia.");
                }
            }
            else if (currentVideoClock > 56.7)
            {
                DisplayLine(string.Empty);
            }
            else if (currentVideoClock > 52.7)
            {
                if (internalLanguageCode == 2)
                {
                    DisplayLine("Le peuple a manifesté pacifiquement ...");
                }
                else if (internalLanguageCode == 3)
                {
                    DisplayLine("Die Menschen haben friedlich protestiert...");
                }
                else if (internalLanguageCode == 4)
                {
                    DisplayLine("人々は平和的に抗議した...");
                }
                else if (internalLanguageCode == 5)
                {
                    DisplayLine("Pessoas protestaram pacificamente...");
                }
                else if (internalLanguageCode == 6)
                {
                    DisplayLine("Люди мирно протестовали ...");
                }
                else if (internalLanguageCode == 7)
                {
                    DisplayLine("La gente protestó pacíficamente...");
                }
            }
            else if (currentVideoClock > 52.3)
            {
                DisplayLine(string.Empty);
            }
            else if (currentVideoClock > 47.5)
            {
                if (internalLanguageCode == 2)
                {
                    DisplayLine("Tout le capital appartient aux riches.");
                }
                else if (internalLanguageCode == 3)
                {
                    DisplayLine("Alles Kapital ist im Besitz der Reichen.");
                }
                else if (internalLanguageCode == 4)
                {
                    DisplayLine("すべての資本もまた金持ちによって所有されている。");
                }
                else if (internalLanguageCode == 5)
                {
                    DisplayLine("Todo o capital é de propriedade dos ricos.");
                }
                else if (internalLanguageCode == 6)
                {
                    DisplayLine("Весь капитал принадлежит богатым.");
                }
                else if (internalLanguageCode == 7)
                {
                    DisplayLine("Todo el capital es propiedad de los ricos.");
                }
            }
            else if (currentVideoClock > 46.5)
            {
                DisplayLine(string.Empty);
            }
            else if (currentVideoClock > 41f)
            {
                // Clip 1's 41 to 46.5 window puts the box back at bottom-centre, 110 units above
                // the anchor. These are the same values StartSubSync sets, and they undo the top
                // placement applied from 28.9 s. Because this branch runs on every frame of the
                // window, the three writes repeat each frame.
                rectTrans.anchorMax = new Vector2(0.5f, 0f);
                rectTrans.anchorMin = new Vector2(0.5f, 0f);
                rectTrans.anchoredPosition = new Vector2(0, 110);

                if (internalLanguageCode == 2)
                {
                    DisplayLine("Le système politique appartient aux riches.");
                }
                else if (internalLanguageCode == 3)
                {
                    DisplayLine("Das politische System ist im Besitz der Reichen.");
                }
                else if (internalLanguageCode == 4)
                {
                    DisplayLine("政治システムもまた金持ちによって所有されている。");
                }
                else if (internalLanguageCode == 5)
                {
                    DisplayLine("O sistema político é de propriedade dos ricos.");
                }
                else if (internalLanguageCode == 6)
                {
                    DisplayLine("Политическая система принадлежит богатым.");
                }
                else if (internalLanguageCode == 7)
                {
                    DisplayLine("El sistema político es propiedad de los ricos.");
                }
            }
            else if (currentVideoClock > 40.5)
            {
                // The window from 40.5 to 41 s writes no position, so the box is still at the top
                // until the next branch runs.
                DisplayLine(string.Empty);
            }
            else if (currentVideoClock > 36f)
            {
                if (internalLanguageCode == 2)
                {
                    DisplayLine("Les médias appartiennent aux riches.");
                }
                else if (internalLanguageCode == 3)
                {
                    DisplayLine("Die Medien sind im Besitz der Reichen.");
                }
                else if (internalLanguageCode == 4)
                {
                    DisplayLine("メディアは金持ちによって所有されている。");
                }
                else if (internalLanguageCode == 5)
                {
                    DisplayLine("A mídia é de propriedade dos ricos.");
                }
                else if (internalLanguageCode == 6)
                {
                    DisplayLine("Политическая система принадлежит богатым.");
                }
                else if (internalLanguageCode == 7)
                {
                    DisplayLine("Los medios son propiedad de los ricos.");
                }
            }
            else if (currentVideoClock > 35f)
            {
                // Between 35 and 36 s the box stays anchored at the top, because only the 28.9 to
                // 35 window and the 41 to 46.5 window write a position.
                DisplayLine(string.Empty);
            }
            else if (currentVideoClock > 28.9)
            {
                // From 28.9 s to 35 s, the box is anchored to the top-centre and placed 60 units
                // below that anchor. It stays there through the 35 to 41 s windows and returns to
                // the bottom at 41 s. For example, a clock of 38 shows the line at the top, while
                // a clock of 42 shows it at the bottom.
                rectTrans.anchorMax = new Vector2(0.5f, 1);
                rectTrans.anchorMin = new Vector2(0.5f, 1);
                rectTrans.anchoredPosition = new Vector2(0, -60);

                if (internalLanguageCode == 2)
                {
                    DisplayLine("Car ceux qui ne possèdent pas les moyens de production ne connaîtront jamais la vraie liberté.");
                }
                else if (internalLanguageCode == 3)
                {
                    DisplayLine("Denn wer die Produktionsmittel nicht besitzt, wird nie wirkliche Freiheit erfahren.");
                }
                else if (internalLanguageCode == 4)
                {
                    DisplayLine("生産手段を持ち合わせていない人は、真の自由を決して知ることはないだろう。");
                }
                else if (internalLanguageCode == 5)
                {
                    DisplayLine("Quem não possui os meios de produção, nunca conhecerá a liberdade real.");
                }
                else if (internalLanguageCode == 6)
                {
                    DisplayLine("Те, кто не владеет средствами производства, никогда не узнают настоящей свободы.");
                }
                else if (internalLanguageCode == 7)
                {
                    DisplayLine("Ya que los que no poseen los medios de producción nunca conocerán la verdadera libertad.");
                }
            }
            else if (currentVideoClock > 28.2)
            {
                DisplayLine(string.Empty);
            }
            else if (currentVideoClock > 22.6)
            {
                if (internalLanguageCode == 2)
                {
                    DisplayLine("Mais malgré tous leurs efforts, la liberté reste hors d'atteinte");
                }
                else if (internalLanguageCode == 3)
                {
                    DisplayLine("Aber egal, wie hart sie arbeiten, es wird nie genug sein, um frei zu sein.");
                }
                else if (internalLanguageCode == 4)
                {
                    DisplayLine("しかし、どんなに一生懸命働いても、自由になるには決して十分ではない。");
                }
                else if (internalLanguageCode == 5)
                {
                    DisplayLine("Mas, por mais que trabalhem, nunca será suficiente para serem livres.");
                }
                else if (internalLanguageCode == 6)
                {
                    DisplayLine("Но как бы усердно они ни работали, этого никогда не будет достаточно, чтобы быть свободным.");
                }
                else if (internalLanguageCode == 7)
                {
                    DisplayLine("Pero no importa cuán duro trabajen, nunca será suficiente para ser libres.");
                }
            }
            else if (currentVideoClock > 21.8)
            {
                DisplayLine(string.Empty);
            }
            else if (currentVideoClock > 16f)
            {
                if (internalLanguageCode == 2)
                {
                    DisplayLine("Nombreux sont ceux qui ont plusieurs emplois pour tenter de joindre les deux bouts.");
                }
                else if (internalLanguageCode == 3)
                {
                    DisplayLine("Viele arbeiten in mehreren Jobs, nur um über die Runden zu kommen.");
                }
                else if (internalLanguageCode == 4)
                {
                    DisplayLine("多くは、収入の範囲で生活をやりくりするためだけに複数の仕事をこなす。");
                }
                else if (internalLanguageCode == 5)
                {
                    DisplayLine("Muitos trabalham em múltiplos empregos apenas para sobreviver.");
                }
                else if (internalLanguageCode == 6)
                {
                    DisplayLine("Многие работают на нескольких работах только для того, чтобы свести концы с концами.");
                }
                else if (internalLanguageCode == 7)
                {
                    DisplayLine("Muchos trabajan múltiples trabajos sólo para llegar a fin de mes.");
                }
            }
            else if (currentVideoClock > 15.5)
            {
                DisplayLine(string.Empty);
            }
            else if (currentVideoClock > 9.8)
            {
                if (internalLanguageCode == 2)
                {
                    DisplayLine("Partout, les travailleurs triment pour une bouchée de pain.");
                }
                else if (internalLanguageCode == 3)
                {
                    DisplayLine("Überall schuften die Arbeiter täglich für einen Hungerlohn.");
                }
                else if (internalLanguageCode == 4)
                {
                    DisplayLine("至る所で労働者がほんの少しのお金のために日々汗を流し働いている。");
                }
                else if (internalLanguageCode == 5)
                {
                    DisplayLine("Trabalhadores em todos os lugares trabalham diariamente por uma ninharia.");
                }
                else if (internalLanguageCode == 6)
                {
                    DisplayLine("Рабочие всюду трудятся ежедневно за гроши.");
                }
                else if (internalLanguageCode == 7)
                {
                    DisplayLine("Trabajadores en todas partes trabajan día a día por una miseria.");
                }
            }
            else if (currentVideoClock > 8.8)
            {
                DisplayLine(string.Empty);
            }
            else if (currentVideoClock > 3.8)
            {
                if (internalLanguageCode == 2)
                {
                    DisplayLine("Le monde subit les affres du capitalisme mondial.");
                }
                else if (internalLanguageCode == 3)
                {
                    DisplayLine("Die Welt befindet sich in den Wirren des globalen Kapitalismus.");
                }
                else if (internalLanguageCode == 4)
                {
                    // The embedded \n forces a line break inside the Japanese string, which
                    // DisplayLine sets in openFont at size 38.
                    DisplayLine("世界は地球規模の資本主義という\n苦しみの真っ直中にある。");
                }
                else if (internalLanguageCode == 5)
                {
                    DisplayLine("O mundo está no auge do capitalismo global.");
                }
                else if (internalLanguageCode == 6)
                {
                    DisplayLine("Мир переживает муки глобального капитализма.");
                }
                else if (internalLanguageCode == 7)
                {
                    DisplayLine("El mundo está sumido en el capitalismo global.");
                }
            }
            else if (currentVideoClock > 3.6)
            {
                DisplayLine(string.Empty);
            }
            else if (currentVideoClock > 1f)
            {
                // Only the first box is tinted. This is clip 1's earliest window, so with the -0.5
                // start nothing is written for the first 1.5 s of real time after StartSubSync.
                // During that time the boxes keep any earlier contents and their earlier colour.
                textBoxes[0].color = red;

                if (internalLanguageCode == 2)
                {
                    DisplayLine("Nous sommes en 20XX.");
                }
                else if (internalLanguageCode == 3)
                {
                    DisplayLine("Wir haben das Jahr 20XX.");
                }
                else if (internalLanguageCode == 4)
                {
                    DisplayLine("年は20XX。");
                }
                else if (internalLanguageCode == 5)
                {
                    DisplayLine("O ano é 20XX.");
                }
                else if (internalLanguageCode == 6)
                {
                    DisplayLine("Год 20XX.");
                }
                else if (internalLanguageCode == 7)
                {
                    DisplayLine("El año es 20XX.");
                }
            }
        }

        // Clip 2 and the clips after it include language code 1. The five clip blocks are separate
        // if statements rather than an else-if chain, but motionComicIndex holds only one value,
        // so at most one block runs per frame.
        if (motionComicIndex == 2)
        {
            // Example: a clock of 10.0 fails the 19 and 10.9 checks and passes 9.95, so a blank is
            // shown. At 10.95 the white line appears and stays until 19 s.
            if (currentVideoClock > 19f)
            {
                DisplayLine(string.Empty);
            }
            else if (currentVideoClock > 10.9)
            {
                // The colour follows the window, not the clip start. The first box is red for the
                // 0.6 to 10.9 lines and white from 10.9 s on, and it stays white until another
                // clip reaches a red window.
                textBoxes[0].color = white;

                if (internalLanguageCode == 1)
                {
                    DisplayLine("You call this a victory?! Enjoy your ruins, you fools!!!");
                }
                else if (internalLanguageCode == 2)
                {
                    DisplayLine("Vous appelez cela une victoire?! Profitez bien de vos ruines, pauvres idiots!!!");
                }
                else if (internalLanguageCode == 3)
                {
                    DisplayLine("Das nennt ihr einen Sieg?! Genießt eure Ruinen, ihr Dummköpfe!!!");
                }
                else if (internalLanguageCode == 4)
                {
                    DisplayLine("これを勝利と呼べるか？！破滅を楽しめ、この大ばか者が!!!");
                }
                else if (internalLanguageCode == 5)
                {
                    DisplayLine("Você chama isso de vitória ?! Aproveite suas ruínas, seus tolos!!!");
                }
                else if (internalLanguageCode == 6)
                {
                    DisplayLine("Вы называете это победой ?! Наслаждайтесь своим разорением, дураки !!!");
                }
                else if (internalLanguageCode == 7)
                {
                    DisplayLine("¿Llaman a esto una victoria? ¡Disfruten de sus ruinas, tontos!");
                }
            }
            else if (currentVideoClock > 9.95)
            {
                DisplayLine(string.Empty);
            }
            else if (currentVideoClock > 5.4)
            {
                if (internalLanguageCode == 1)
                {
                    DisplayLine("By taking direct action and seizing the means of production, they'd taken their first real steps towards revolution.");
                }
                else if (internalLanguageCode == 2)
                {
                    DisplayLine("L'action directe et la prise de possession des moyens de production leur ont permis de faire un premier pas vers la révolution.");
                }
                else if (internalLanguageCode == 3)
                {
                    DisplayLine("Durch direkte Aktionen und die Beschlagnahme der Produktionsmittel machten sie ihre ersten wirklichen Schritte in Richtung Revolution.");
                }
                else if (internalLanguageCode == 4)
                {
                    // The \n splits the long Japanese line in two, as in the other Japanese
                    // strings that contain one.
                    DisplayLine("彼らは直接的な行動をとり、生産手段をつかむことで、\n革命に向けた最初の真の一歩を踏み出した。");
                }
                else if (internalLanguageCode == 5)
                {
                    DisplayLine("Tomando uma ação direta e aproveitando os meios de produção, eles deram os primeiros passos reais em direção à revolução.");
                }
                else if (internalLanguageCode == 6)
                {
                    DisplayLine("Предприняв прямые действия и захватив средства производства, они сделали свои первые реальные шаги к революции.");
                }
                else if (internalLanguageCode == 7)
                {
                    DisplayLine("Al tomar acciones directas y capturando los medios de producción, habían dado sus primeros pasos reales hacia la revolución.");
                }
            }
            else if (currentVideoClock > 5.2)
            {
                DisplayLine(string.Empty);
            }
            else if (currentVideoClock > 0.6)
            {
                // Clip 2's earliest window opens at 0.6, which is about 1.1 s of real time after
                // StartSubSync because of the -0.5 start.
                textBoxes[0].color = red;

                if (internalLanguageCode == 1)
                {
                    DisplayLine("Factory Town was liberated from oppression, giving the workers their first taste of victory ... and freedom.");
                }
                else if (internalLanguageCode == 2)
                {
                    DisplayLine("La Ville industrielle a été libérée de l'oppression, et ses travailleurs ont pu pour la première fois goûter à la victoire ... et à la liberté.");
                }
                else if (internalLanguageCode == 3)
                {
                    DisplayLine("Fabrikstadt wurde von der Unterdrückung befreit, was den Arbeitern einen ersten Vorgeschmack auf Sieg ... und Freiheit gab.");
                }
                else if (internalLanguageCode == 4)
                {
                    DisplayLine("ファクトリータウンは抑圧から解放され、労働者に勝利と自由の最初の味そして自由を与えた。");
                }
                else if (internalLanguageCode == 5)
                {
                    DisplayLine("A Cidade Fabril foi libertada da opressão, dando aos trabalhadores seu primeiro gosto de vitória ... e liberdade.");
                }
                else if (internalLanguageCode == 6)
                {
                    DisplayLine("Фабричный Город был освобожден от угнетения, давая рабочим первый вкус победы ... и свободы.");
                }
                else if (internalLanguageCode == 7)
                {
                    DisplayLine("La Ciudad de Fábricas se liberó de la opresión, dando a los trabajadores su primer contacto con la victoria... y la libertad.");
                }
            }
        }

        // Clip 3 has the same layout as clip 2: a red line from 0.6 s, a second line from 5.5 s, a
        // white line from 11 s, and a final clear at 20 s.
        if (motionComicIndex == 3)
        {
            if (currentVideoClock > 20f)
            {
                // After 20 s this clear repeats every frame; the first box keeps the white colour
                // set at 11 s.
                DisplayLine(string.Empty);
            }
            else if (currentVideoClock > 11f)
            {
                textBoxes[0].color = white;

                if (internalLanguageCode == 1)
                {
                    DisplayLine("You think you've won anything of value?! It's just mud, trees, and traitors! You simpletons!");
                }
                else if (internalLanguageCode == 2)
                {
                    DisplayLine("Vous pensez avoir gagné quelque chose de valeur?! C'est juste de la boue, des arbres et des traîtres! Pauvres imbéciles!");
                }
                else if (internalLanguageCode == 3)
                {
                    DisplayLine("Du glaubst, du hast etwas von Wert gewonnen?! Es sind nur Schlamm, Bäume und Verräter! Ihr Einfaltspinsel!");
                }
                else if (internalLanguageCode == 4)
                {
                    DisplayLine("価値あるものを獲得したと思うか？！ それはただの泥、木、そして裏切り者だ！ なんて単純なんだ！");
                }
                else if (internalLanguageCode == 5)
                {
                    DisplayLine("Você acha que ganhou algo de valor?! É apenas lama, árvores e traidores! Seus simplórios!");
                }
                else if (internalLanguageCode == 6)
                {
                    DisplayLine("Вы думаете, что выиграли что-нибудь ценное ?! Это просто грязь, деревья и предатели! Вы простаки!");
                }
                else if (internalLanguageCode == 7)
                {
                    // Only code 7 branches further, on
                    // LanguageEvents.current.isLatinAmericanSpanish. Unlike the language code,
                    // this flag is read live on every frame of the window rather than snapshotted,
                    // so it can change the displayed line mid-window.
                    if (LanguageEvents.current.isLatinAmericanSpanish)
                    {
                        DisplayLine("¿Creen que han ganado algo de valor? ¡Es sólo barro, árboles y traidores! ¡Simplones!");
                    }
                    else
                    {
                        DisplayLine("¿Creen que han ganado algo de valor? ¡Es sólo barro, árboles y traidores! ¡Mentecatos!");
                    }
                }
            }
            else if (currentVideoClock > 10.25)
            {
                DisplayLine(string.Empty);
            }
            else if (currentVideoClock > 5.5)
            {
                if (internalLanguageCode == 1)
                {
                    DisplayLine("By working together, and bringing the misguided into their ranks, they seized the bayou for themselves.");
                }
                else if (internalLanguageCode == 2)
                {
                    DisplayLine("En travaillant ensemble et en faisant entrer les membres égarés dans leurs rangs, ils se sont approprié le bayou.");
                }
                else if (internalLanguageCode == 3)
                {
                    DisplayLine("Indem sie zusammenarbeiteten und die Irregeleiteten in ihre Reihen brachten, nahmen sie den Bayou für sich ein.");
                }
                else if (internalLanguageCode == 4)
                {
                    DisplayLine("協力し、見当違いの者を彼らの階級に持ち込むことで、 彼らはバイユーを自分たちで奪った。");
                }
                else if (internalLanguageCode == 5)
                {
                    DisplayLine("Trabalhando juntos e trazendo os desorientados para suas fileiras, eles tomaram o pântano para eles mesmos.");
                }
                else if (internalLanguageCode == 6)
                {
                    DisplayLine("Совместными усилиями и введя дезинформированных в свои ряды, они захватили бухту для себя.");
                }
                else if (internalLanguageCode == 7)
                {
                    DisplayLine("Trabajando juntos e incorporando a los mal informados a sus tropas, se apoderaron del pantano.");
                }
            }
            else if (currentVideoClock > 5.35)
            {
                DisplayLine(string.Empty);
            }
            else if (currentVideoClock > 0.6)
            {
                textBoxes[0].color = red;

                if (internalLanguageCode == 1)
                {
                    DisplayLine("Workers from deep within Bootlick Bayou were now free from the violence and greed of their overseers.");
                }
                else if (internalLanguageCode == 2)
                {
                    DisplayLine("Les travailleurs issus des profondeurs du Bootlick Bayou étaient désormais à l'abri de la violence et de la cupidité de leurs superviseurs.");
                }
                else if (internalLanguageCode == 3)
                {
                    DisplayLine("Die Arbeiter aus den Tiefen des Bootlick Bayou waren nun frei von der Gewalt und der Gier ihrer Aufseher.");
                }
                else if (internalLanguageCode == 4)
                {
                    DisplayLine("ブートリック・バイユーの奥深くにいる労働者は、 監督者の暴力と利欲から解放された。");
                }
                else if (internalLanguageCode == 5)
                {
                    DisplayLine("Trabalhadores das profundezas do Pântano Puxa-Saco estão agora livres da violência e ganância de seus supervisores.");
                }
                else if (internalLanguageCode == 6)
                {
                    DisplayLine("Рабочие из глубины Бухты Подхалима были теперь свободны от насилия и жадности своих надзирателей.");
                }
                else if (internalLanguageCode == 7)
                {
                    DisplayLine("Trabajadores de las profundidades del Pantano Lamebotas ahora estaban libres de la violencia y codicia de sus supervisores.");
                }
            }
        }

        // Clip 4 has four text windows. Its white switch happens at 15 s, so both the 15 s line
        // and the 20.26 s line are white. The blank between them runs from 20 to 20.26 s, only
        // about a quarter of a second.
        if (motionComicIndex == 4)
        {
            // Example: a clock of 20.1 fails 24.6 and 20.26 and passes 20, which gives the short
            // blank. At 20.3 the final line appears and stays until 24.6.
            if (currentVideoClock > 24.6)
            {
                DisplayLine(string.Empty);
            }
            else if (currentVideoClock > 20.26)
            {
                if (internalLanguageCode == 1)
                {
                    DisplayLine("And you'll never get past the gates of our estates! Ha!");
                }
                else if (internalLanguageCode == 2)
                {
                    DisplayLine("Et vous ne dépasserez jamais les portes de nos domaines! Ha!");
                }
                else if (internalLanguageCode == 3)
                {
                    DisplayLine("Und ihr werdet niemals durch die Tore unserer Anwesen kommen! Ha!");
                }
                else if (internalLanguageCode == 4)
                {
                    DisplayLine("私たちの敷地の門を決して越えることはないだろう！\nはは！");
                }
                else if (internalLanguageCode == 5)
                {
                    DisplayLine("E você nunca vai passar pelos portões de nossas propriedades! Ha!");
                }
                else if (internalLanguageCode == 6)
                {
                    DisplayLine("И вы никогда не проберётесь через ворота наших поместий! Ха!");
                }
                else if (internalLanguageCode == 7)
                {
                    // Same live Latin American Spanish check as in clip 3, evaluated on every
                    // frame of the 20.26 to 24.6 window.
                    if (LanguageEvents.current.isLatinAmericanSpanish)
                    {
                        DisplayLine("¡Y nunca pasarán por las puertas de nuestras propiedades! ¡Ja!");
                    }
                    else
                    {
                        DisplayLine("¡Y nunca pasarán por las verjas de nuestras propiedades! ¡Ja!");
                    }
                }
            }
            else if (currentVideoClock > 20f)
            {
                DisplayLine(string.Empty);
            }
            else if (currentVideoClock > 15f)
            {
                textBoxes[0].color = white;

                if (internalLanguageCode == 1)
                {
                    DisplayLine("Take my sludge, you filth! You deserve it! Y-you haven't seen the last of me!");
                }
                else if (internalLanguageCode == 2)
                {
                    DisplayLine("Prenez ma boue, minables! C'est tout ce que vous méritez! Rira bien qui rira le dernier!");
                }
                else if (internalLanguageCode == 3)
                {
                    DisplayLine("Nimm meinen Schlamm, du Drecksack! Du hast es verdient! D-du hast mich nicht zum letzten Mal gesehen!");
                }
                else if (internalLanguageCode == 4)
                {
                    // The \n breaks the Japanese line before its last sentence.
                    DisplayLine("私の汚泥を取りなさい、不潔なやつめ！当然だろ！\nこれが最後ではない！");
                }
                else if (internalLanguageCode == 5)
                {
                    DisplayLine("Pegue meu lodo, sua imundície! Você merece isso! Você não viu a última minha!");
                }
                else if (internalLanguageCode == 6)
                {
                    DisplayLine("Берите мою грязь, вы, мразь! Вы этого достойны! Сейчас я вам всем покажу!");
                }
                else if (internalLanguageCode == 7)
                {
                    DisplayLine("¡Tomen mis residuos, inmundicias! ¡Se lo merecen! ¡N-no han visto lo último de mí!");
                }
            }
            else if (currentVideoClock > 14.8)
            {
                DisplayLine(string.Empty);
            }
            else if (currentVideoClock > 7.75)
            {
                if (internalLanguageCode == 1)
                {
                    DisplayLine("The windblown snow now signaled the winds of change as the workers' revolution took control of the ports.");
                }
                else if (internalLanguageCode == 2)
                {
                    DisplayLine("La neige soufflée par le vent signalait désormais le vent du changement tandis que la révolution ouvrière prenait le contrôle des ports.");
                }
                else if (internalLanguageCode == 3)
                {
                    DisplayLine("Der vom Wind verwehte Schnee signalisierte nun den Wind der Veränderung, als die Arbeiterrevolution die Kontrolle über die Häfen übernahm.");
                }
                else if (internalLanguageCode == 4)
                {
                    DisplayLine("労働者の革命が港を支配するにつれて、風によって吹き飛ばされた雪は変化の風の合図となった。");
                }
                else if (internalLanguageCode == 5)
                {
                    DisplayLine("A neve soprada pelo vento agora sinalizava os ventos da mudança quando a revolução operária assumiu o controle dos portos.");
                }
                else if (internalLanguageCode == 6)
                {
                    DisplayLine("Обдуваемый ветром снег теперь сигнализировал о переменах, когда рабочая революция захватила порты.");
                }
                else if (internalLanguageCode == 7)
                {
                    DisplayLine("La nieve en el viento ahora señalaba los vientos del cambio a medida que la revolución obrera tomaba control de los puertos.");
                }
            }
            else if (currentVideoClock > 7.5)
            {
                DisplayLine(string.Empty);
            }
            else if (currentVideoClock > 0.6)
            {
                textBoxes[0].color = red;

                if (internalLanguageCode == 1)
                {
                    DisplayLine("The fight was hard, but the Dockyards had been salvaged from the dangers of WhippleCo. and their toxic chemical storage.");
                }
                else if (internalLanguageCode == 2)
                {
                    DisplayLine("La lutte fut rude mais elle permit d'épargner aux chantiers navals les dangers de WhippleCo et leur stockage de produits chimiques toxiques.");
                }
                else if (internalLanguageCode == 3)
                {
                    DisplayLine("Der Kampf war schwer, aber die Schiffswerften waren vor den Gefahren von WhippleCo. und ihrer giftigen Chemikalienlagerung gerettet worden.");
                }
                else if (internalLanguageCode == 4)
                {
                    DisplayLine("戦いは激しかったが、ドックヤードはウィップル社の危険から救われた。そしてそれらの有毒化学物質の貯蔵もまたサルベージされた。");
                }
                else if (internalLanguageCode == 5)
                {
                    DisplayLine("A luta foi difícil, mas os Estaleiros haviam sido recuperados dos perigos da WhippleCo. e de seu armazenamento de produtos químicos tóxicos.");
                }
                else if (internalLanguageCode == 6)
                {
                    DisplayLine("Битва была тяжелой, но верфи были спасены от опасностей УипплКо и их хранения токсичных химикатов.");
                }
                else if (internalLanguageCode == 7)
                {
                    DisplayLine("La lucha fue dura, pero los Astilleros habían sido rescatados de los peligros de WhippleCo y su almacenamiento de sustancias químicas tóxicas.");
                }
            }
        }

        // Clip 5 runs its lines from 4 s to 60 s. Its first line appears 4.5 s of real time after
        // StartSubSync, and the boxes keep their previous contents until then.
        if (motionComicIndex == 5)
        {
            // Example: a clock of 52.0 fails 60 and 53 and passes 51, which gives the 51 to 53
            // blank. At 53.01 the closing question appears and stays until the clear at 60.
            if (currentVideoClock > 60f)
            {
                DisplayLine(string.Empty);
            }
            else if (currentVideoClock > 53f)
            {
                if (internalLanguageCode == 1)
                {
                    DisplayLine("But would the rest of the world allow this to continue...?");
                }
                else if (internalLanguageCode == 2)
                {
                    DisplayLine("Mais le reste du monde allait-il permettre que cela continue ...?");
                }
                else if (internalLanguageCode == 3)
                {
                    DisplayLine("Aber würde der Rest der Welt zulassen, dass das so weitergeht...?");
                }
                else if (internalLanguageCode == 4)
                {
                    DisplayLine("しかし、世界の他の地域でこれを続けていくことが果たしてできるのだろうか...？");
                }
                else if (internalLanguageCode == 5)
                {
                    DisplayLine("Mas o resto do mundo permitirá que isso continue...?");
                }
                else if (internalLanguageCode == 6)
                {
                    DisplayLine("Но позволит ли остальной мир это продолжать ...?");
                }
                else if (internalLanguageCode == 7)
                {
                    DisplayLine("¿Pero permitiría el resto del mundo que esto continúe...?");
                }
            }
            else if (currentVideoClock > 51f)
            {
                DisplayLine(string.Empty);
            }
            else if (currentVideoClock > 45f)
            {
                if (internalLanguageCode == 1)
                {
                    DisplayLine("Without a fear of what the future may hold, and liberated from the cruel hands of their capitalist masters, the workers and their children lived a happy, healthy life, free from want and worry.");
                }
                else if (internalLanguageCode == 2)
                {
                    DisplayLine("Vivant désormais sans craintes pour l'avenir et libérés de l'emprise cruelle de leurs maîtres capitalistes, les travailleurs et leurs enfants vivaient une vie heureuse et saine, sans besoins ni inquiétudes.");
                }
                else if (internalLanguageCode == 3)
                {
                    DisplayLine("Ohne Angst vor der Zukunft und befreit von den grausamen Händen ihrer kapitalistischen Herren, lebten die Arbeiter und ihre Kinder ein glückliches, gesundes Leben, frei von Not und Sorge.");
                }
                else if (internalLanguageCode == 4)
                {
                    DisplayLine("未来がどうなるかを恐れず、資本家の残酷な手から解放された労働者とその子どもたちは、貧困や心配から解放された幸せで健康な生活を送った。");
                }
                else if (internalLanguageCode == 5)
                {
                    DisplayLine("Sem medo do que o futuro reserva e libertados das mãos cruéis de seus senhores capitalistas, os trabalhadores e seus filhos viveram uma vida feliz e saudável, livre de carências e preocupações.");
                }
                else if (internalLanguageCode == 6)
                {
                    DisplayLine("Без страха того, что может ожидать в будущем и освобожденные от жестоких рук капиталистических хозяев, рабочие и их дети жили счастливой, здоровой жизнью, свободной от нужды и беспокойства.");
                }
                else if (internalLanguageCode == 7)
                {
                    DisplayLine("Sin temor a lo que pueda deparar el futuro y liberados de las manos crueles de sus amos capitalistas, los trabajadores y sus hijos vivieron una vida feliz y saludable, libre de miserias y preocupaciones.");
                }
            }
            else if (currentVideoClock > 44f)
            {
                DisplayLine(string.Empty);
            }
            else if (currentVideoClock > 37f)
            {
                if (internalLanguageCode == 1)
                {
                    DisplayLine("Goods were produced for use and need instead of profit, and the people enjoyed a plentiful life unknown before.");
                }
                else if (internalLanguageCode == 2)
                {
                    DisplayLine("Les marchandises étaient produites pour répondre à un besoin et non pour générer des bénéfices, et pour la première fois le peuple jouissait d'une vie d'abondance.");
                }
                else if (internalLanguageCode == 3)
                {
                    DisplayLine("Waren wurden für den Gebrauch und die Bedürfnisse statt für den Profit produziert, und die Menschen genossen ein zuvor unbekanntes Leben im Überfluss.");
                }
                else if (internalLanguageCode == 4)
                {
                    DisplayLine("財産は利益のためではなく、使用のために生産され、必要とされ、人々はこれまで知らなかった豊かな生活を楽しんだ。");
                }
                else if (internalLanguageCode == 5)
                {
                    DisplayLine("Os bens eram produzidos para uso e necessidade, em vez de lucro, e as pessoas desfrutavam de uma vida abundante antes desconhecida.");
                }
                else if (internalLanguageCode == 6)
                {
                    DisplayLine("Товары были произведены для использования и нужды вместо прибыли и люди наслаждались изобилием жизни, неизвестной прежде.");
                }
                else if (internalLanguageCode == 7)
                {
                    DisplayLine("Los bienes fueron producidos para su uso y por necesidad en lugar de ganancias, y la gente disfrutaba de una vida abundante previamente desconocida.");
                }
            }
            else if (currentVideoClock > 36f)
            {
                DisplayLine(string.Empty);
            }
            else if (currentVideoClock > 27f)
            {
                if (internalLanguageCode == 1)
                {
                    DisplayLine("As the years went by, the new ways took root and thrived. Shop democracy replaced the old hierarchies in the factory.");
                }
                else if (internalLanguageCode == 2)
                {
                    DisplayLine("Au fil des ans, de nouvelles façons de faire furent instaurées avec succès. La démocratie commerciale remplaça les anciennes hiérarchies industrielles.");
                }
                else if (internalLanguageCode == 3)
                {
                    DisplayLine("Im Laufe der Jahre haben die neuen Wege Wurzeln geschlagen und gediehen. Die Geschäftsdemokratie ersetzte die alten Hierarchien in der Fabrik.");
                }
                else if (internalLanguageCode == 4)
                {
                    DisplayLine("年が経つにつれて、新しい方法が定着し、繁栄した。 ショップの民主主義は、工場の古いヒエラルキーに取って代わった。");
                }
                else if (internalLanguageCode == 5)
                {
                    DisplayLine("Com o passar dos anos, os novos caminhos se enraizaram e prosperaram. A democracia de compras substituiu as antigas hierarquias de fábrica.");
                }
                else if (internalLanguageCode == 6)
                {
                    DisplayLine("Шли годы, новое прижилось и процветало. Демократия торговли заменила старые иерархии на фабрике.");
                }
                else if (internalLanguageCode == 7)
                {
                    DisplayLine("A medida que pasaron los años, las nuevas formas arraigaron y prosperaron. La democracia laboral reemplazó las viejas jerarquías en la fábrica.");
                }
            }
            else if (currentVideoClock > 25.5)
            {
                DisplayLine(string.Empty);
            }
            else if (currentVideoClock > 17f)
            {
                if (internalLanguageCode == 1)
                {
                    DisplayLine("They had gotten fat off the hard work of those who labored for years, and now those workers had come to share in their spoils.");
                }
                else if (internalLanguageCode == 2)
                {
                    DisplayLine("Ils s'étaient enrichis sur le dos de ceux qui travaillaient dur depuis des années, et maintenant les travailleurs étaient venus réclamer leur part du butin.");
                }
                else if (internalLanguageCode == 3)
                {
                    DisplayLine("Sie waren von der harten Arbeit derer, die jahrelang gearbeitet hatten, fett geworden, und nun waren diese Arbeiter gekommen, um an ihrer Beute teilzuhaben.");
                }
                else if (internalLanguageCode == 4)
                {
                    DisplayLine("金持ちたちは何年も働いた人々の勤勉さから私腹を肥やし今労働者は彼らの略奪品を分かち合うようになった。");
                }
                else if (internalLanguageCode == 5)
                {
                    DisplayLine("Eles engordaram com o trabalho duro daqueles que trabalharam por anos, e agora esses trabalhadores passaram a compartilhar seus despojos.");
                }
                else if (internalLanguageCode == 6)
                {
                    DisplayLine("Они разжирели от тяжелой работы тех, кто трудился годами и теперь эти рабочие пришли, чтобы разделить их добычу.");
                }
                else if (internalLanguageCode == 7)
                {
                    DisplayLine("Habían engordado con el arduo trabajo de aquellos que trabajaron durante años, y ahora esos trabajadores habían venido por sus botín.");
                }
            }
            else if (currentVideoClock > 16.25)
            {
                DisplayLine(string.Empty);
            }
            else if (currentVideoClock > 11f)
            {
                if (internalLanguageCode == 1)
                {
                    DisplayLine("Yachts sailed away in the distance as the rich fled in panic.");
                }
                else if (internalLanguageCode == 2)
                {
                    DisplayLine("Les yachts s'éloignaient au loin tandis que les riches, paniqués, s'enfuyaient.");
                }
                else if (internalLanguageCode == 3)
                {
                    DisplayLine("Jachten segelten in der Ferne davon, als die Reichen in Panik flohen.");
                }
                else if (internalLanguageCode == 4)
                {
                    // The \n splits the Japanese string across two lines.
                    DisplayLine("金持ちたちがパニックで逃げ、\nヨットは遠くへと出航した。");
                }
                else if (internalLanguageCode == 5)
                {
                    DisplayLine("Iates navegaram para longe enquanto os ricos fugiam em pânico.");
                }
                else if (internalLanguageCode == 6)
                {
                    DisplayLine("Яхты уплыли вдаль, когда богатые бежали в панике.");
                }
                else if (internalLanguageCode == 7)
                {
                    DisplayLine("Yates se alejaban a la distancia mientras los ricos huían aterrorizados.");
                }
            }
            else if (currentVideoClock > 10.75)
            {
                DisplayLine(string.Empty);
            }
            else if (currentVideoClock > 4f)
            {
                // This is clip 5's only colour write, so every later line of the clip is also
                // shown in red.
                textBoxes[0].color = red;

                if (internalLanguageCode == 1)
                {
                    DisplayLine("The riches of Bowling Green Estates seemed otherwordly to the workers as they fought amid the mansions of the wealthy.");
                }
                else if (internalLanguageCode == 2)
                {
                    DisplayLine("Les richesses de Bowling Green semblaient iréelles aux travailleurs qui combattaient au milieu des grandes demeures bourgeoises.");
                }
                else if (internalLanguageCode == 3)
                {
                    DisplayLine("Der Reichtum der Bowling Green Estates erschien den Arbeitern anders, da sie inmitten der Villen der Reichen kämpften.");
                }
                else if (internalLanguageCode == 4)
                {
                    DisplayLine("ボウリング・グリーン・エステートの富裕層は言い換えれば、富裕層の大邸宅の中で戦った労働者のように見えた。");
                }
                else if (internalLanguageCode == 5)
                {
                    DisplayLine("As riquezas das Propriedades do Côncavo Verdejante pareciam de outro mundo para os trabalhadores enquanto lutavam em meio às mansões dos ricos.");
                }
                else if (internalLanguageCode == 6)
                {
                    DisplayLine("Богатство Боулинг Зелёных Поместий казалось рабочим неземным в то время, когда они сражались среди особняков богатых.");
                }
                else if (internalLanguageCode == 7)
                {
                    DisplayLine("Las riquezas de las Haciendas Bowling Green parecían de otro mundo a los trabajadores mientras luchaban entre las mansiones de los ricos.");
                }
            }
        }
    }

    /// <summary>
    /// Starts subtitles for a clip; Update has tables for indexes 1 to 5. It snapshots the language
    /// code, returns early for combinations that have no lines, restores the bottom placement,
    /// selects the clip and rewinds the clock. On success it writes no text, so the first visible
    /// change comes from Update once the clock passes the clip's earliest threshold.
    /// </summary>
    public void StartSubSync(int index)
    {
        // LanguageEvents.current is dereferenced here, so that instance has to exist before this
        // call. This is the only place the language code is read.
        internalLanguageCode = LanguageEvents.current.languageIndex;

        // Two cases return early: any code below 1, and code 1 together with clip 1, which has no
        // code-1 lines. Example: code 1 with index 1 satisfies 1 < 2 and index == 1, so the method
        // returns. Code 1 with index 3 satisfies neither part, so the clip starts. An index
        // outside 1 to 5 passes this check and runs the clock without matching any block.
        if ((internalLanguageCode < 2 && index == 1) || internalLanguageCode < 1)
        {
            // The boxes are cleared, but motionComicIndex and the clock keep their current values.
            DisplayLine(string.Empty);
            return;
        }

        // Restores the bottom-centre placement because clip 1 may have left the box anchored at
        // the top if it was stopped or replaced between 28.9 s and 41 s.
        rectTrans.anchorMax = new Vector2(0.5f, 0f);
        rectTrans.anchorMin = new Vector2(0.5f, 0f);
        rectTrans.anchoredPosition = new Vector2(0, 110);

        // Once the index is nonzero, Update begins advancing the clock on the next frame.
        motionComicIndex = index;

        // The negative start delays every threshold by half a second. A window written as > 0.6
        // opens 1.1 s after this call, and one written as > 4 opens after 4.5 s. The first box's
        // colour is not reset here; it changes only at the clip's first red window.
        currentVideoClock = -0.5f;
    }

    /// <summary>
    /// Writes one string into every text box and reapplies font, size and spacing for the
    /// snapshotted language on each call, including blank ones. Because Update calls it every frame
    /// inside a window, the styling is re-asserted each frame. With an empty textBoxes array
    /// nothing is written.
    /// </summary>
    void DisplayLine(string line)
    {
        foreach (Text text in textBoxes)
        {
            // Inside a window this assignment repeats with the same string every frame; the text
            // only changes when the clock crosses into a new window.
            text.text = line;

            // Codes 4 and 6 use openFont with spacing 1 and smaller sizes: 38 for code 4 and 34
            // for code 6. Codes 1, 2, 3, 5, 7 and any other value fall through to the else branch,
            // which uses orangeFont at size 46 with spacing 0.8.
            if (internalLanguageCode == 4)
            {
                text.fontSize = 38;
                text.lineSpacing = 1f;
                text.font = openFont;
            }
            else if (internalLanguageCode == 6)
            {
                text.fontSize = 34;
                text.lineSpacing = 1f;
                text.font = openFont;
            }
            else
            {
                // Spacing 0.8 multiplies the default line height, so wrapped lines in orangeFont
                // sit closer together than the openFont lines at 1.0.
                text.fontSize = 46;
                text.lineSpacing = .8f;
                text.font = orangeFont;
            }
        }
    }

    /// <summary>
    /// Stops playback. With the index at zero, Update returns at its first check, so the clock
    /// stops and no further lines are written. The clock, the first box's colour and the box
    /// position are left as they are; the next StartSubSync resets the clock and position but not
    /// the colour.
    /// </summary>
    public void EndSubSync()
    {
        // Zero is the idle value tested at the top of Update.
        motionComicIndex = 0;
        // Clears every box immediately, because once the index is zero Update will not reach any
        // clip's clearing branch.
        DisplayLine(string.Empty);
    }
}
