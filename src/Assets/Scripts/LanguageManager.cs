/*
 * Holds the game's user-interface text in six languages and hands out the string for the active
 * language by key. SetLanguage must run first: it picks the active language from the device's
 * system language and fills one shared static list with every key and translation pair through
 * AddValue. GetValue then scans that list for the first entry whose key and language both match,
 * and ReplaceValue fills the "[data]" placeholder in a template with a runtime value. All state is
 * static, so every caller in the app shares one language choice and one string table, whichever
 * scene or object makes the call.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Derives from MonoBehaviour but uses only static members, so no instance is needed to call it,
/// and attaching it to several objects still leaves just one shared table and one active language.
/// </summary>
public class LanguageManager : MonoBehaviour
{
    /// <summary>
    /// Flat table of every translation entry across all languages. It stays null until the first
    /// AddValue call creates it. Lookups scan it from the start, so insertion order decides which
    /// entry wins when a key and language pair appears more than once.
    /// </summary>
    private static List<LangObject> _data;
    /// <summary>
    /// Language that GetValue filters on. It starts as English and changes only when SetLanguage
    /// finds the system language in _availableLanguages, so English is the fallback for every
    /// unsupported device language.
    /// </summary>
    private static SystemLanguage _language = SystemLanguage.English;
    /// <summary>
    /// Languages SetLanguage may switch to. A language that has translations in the table but is
    /// not in this list is never selected. A language in this list with no entries would make every
    /// GetValue call return "Key not found".
    /// </summary>
    private static List<SystemLanguage> _availableLanguages = new List<SystemLanguage> { SystemLanguage.English, SystemLanguage.Dutch, SystemLanguage.Spanish, SystemLanguage.Portuguese, SystemLanguage.Indonesian, SystemLanguage.Arabic };

    /// <summary>
    /// Chooses the active language, then registers all translations. It appends to _data without
    /// clearing it, so calling it twice stores each pair twice. Lookups still return the same text
    /// in that case, because GetValue stops at the first match and the first copy is identical. It
    /// does not reset _language first, so if the system language is unsupported, any value
    /// _language already holds is kept.
    /// </summary>
    public static void SetLanguage()
    {
        // Walks the whole list with no early exit. A match only ever assigns the system language
        // itself, so the outcome does not depend on where in the list the match falls.
        foreach (var item in _availableLanguages)
        {
            if (item == Application.systemLanguage)
            {
                // The assigned value is the system language itself. Assigning the loop item
                // instead would give the same result, because the two are equal whenever this line
                // runs.
                _language = Application.systemLanguage;
            }
        }


        // English block, the first 61 entries, at indices 0 to 60. Each language block below
        // repeats the same 61 keys in the same order. A key added to one language but not to
        // another returns "Key not found" for the language that lacks it, not the English text,
        // because GetValue never falls back to another language.
        AddValue("goal", "Goal", SystemLanguage.English);
        AddValue("market", "Market", SystemLanguage.English);
        AddValue("play", "Play", SystemLanguage.English);
        AddValue("day", "Day", SystemLanguage.English);
        AddValue("bank", "Bank", SystemLanguage.English);
        AddValue("time", "Time", SystemLanguage.English);
        AddValue("closed", "Closed", SystemLanguage.English);
        AddValue("more_games", "More Games", SystemLanguage.English);

        // Templates for each daily-goal type. The "[data]" token is the spot ReplaceValue fills,
        // for example with the target amount or count, and it must be spelled exactly like this,
        // brackets included, for the replacement to happen.
        AddValue("daily_goal_title", "Daily Goal", SystemLanguage.English);
        AddValue("daily_goal_type_money", "You must earn at least [data] Dollar this level.", SystemLanguage.English);
        AddValue("daily_goal_type_sales", "You must help at least [data] customers today.", SystemLanguage.English);
        AddValue("daily_goal_type_dress", "Sell at least [data] of these dresses.", SystemLanguage.English);
        AddValue("daily_goal_type_angry", "Make sure no more than [data] customers walk out angry today.", SystemLanguage.English);
        // The "_zero" variant has no "[data]" token, so ReplaceValue returns it unchanged. The
        // caller decides whether to use this key or the plain "daily_goal_type_angry" template.
        // This table only stores both.
        AddValue("daily_goal_type_angry_zero", "Make sure no customers walk out angry today.", SystemLanguage.English);

        // Shop feedback messages. "shop_warning_required", "shop_warning_bought" and
        // "shop_warning_new_amount" carry a "[data]" token, while the rest are fixed sentences
        // that need no ReplaceValue call.
        AddValue("shop_warning_required", "This item will be available when you reached Day [data].", SystemLanguage.English);
        // This value ends with a space, as do the Dutch, Spanish and Arabic values for the same
        // key, while the Portuguese and Indonesian values do not. Any code that joins this text to
        // other text gets different spacing per language.
        AddValue("shop_warning_bought", "Extra [data] bought. ", SystemLanguage.English);
        AddValue("shop_warning_new_amount", "You now have [data] of them in your store.", SystemLanguage.English);
        AddValue("shop_warning_not_enough", "Not enough money to buy this item.", SystemLanguage.English);
        AddValue("shop_warning_desk_updated", "The desk is updated.", SystemLanguage.English);
        AddValue("shop_warning_flour_updated", "A extra plant is added to your shop.", SystemLanguage.English);
        AddValue("shop_warning_light_updated", "Every chair now has a light.", SystemLanguage.English);
        // These three keys mix upper-case words into otherwise lower-case key names. Lookups
        // compare keys with ordinary string equality, which is case-sensitive, so a caller must
        // use this exact casing.
        AddValue("shop_warning_ShopDesign_updated", "The new floor is now installed in your store.", SystemLanguage.English);
        AddValue("shop_warning_ChairDesign_updated", "The new chair design is now installed in your store.", SystemLanguage.English);
        AddValue("shop_warning_RoomDesign_updated", "The new room design is now installed in your store.", SystemLanguage.English);

        // Short lower-case nouns for shop items, stored under their own keys. They hold no
        // placeholder, so they can be passed as the newValue argument of ReplaceValue to go into a
        // template.
        AddValue("room", "room", SystemLanguage.English);
        AddValue("chair", "chair", SystemLanguage.English);
        AddValue("waiter", "waiter", SystemLanguage.English);
        AddValue("desk", "desk", SystemLanguage.English);
        AddValue("flour", "flour", SystemLanguage.English);
        AddValue("chairdesign", "chair design", SystemLanguage.English);
        AddValue("roomdesign", "room design", SystemLanguage.English);

        // Result banner words, one for success and one for failure. Each is a single fixed word
        // with no placeholder.
        AddValue("result_completed", "COMPLETED", SystemLanguage.English);
        AddValue("result_failed", "FAILED", SystemLanguage.English);

        // Result lines come in "_positive" and "_negative" pairs per goal type, plus one "_zero"
        // line for the angry-customer goal. The caller picks the key from the outcome. Each of
        // these lines except the "_zero" one holds one "[data]" token.
        AddValue("result_goal_dollar_positive", "You earned [data] Dollar", SystemLanguage.English);
        AddValue("result_goal_dollar_negative", "The goal was [data] Dollar", SystemLanguage.English);
        AddValue("result_goal_sales_positive", "You helped [data] customers", SystemLanguage.English);
        AddValue("result_goal_sales_negative", "You did not help [data] customers", SystemLanguage.English);
        AddValue("result_goal_angry_positive", "You only had [data] customers walk out angry", SystemLanguage.English);
        AddValue("result_goal_angry_positive_zero", "You did not have any customers walk out angry", SystemLanguage.English);
        AddValue("result_goal_angry_negative", "You had [data] customers walk out angry", SystemLanguage.English);
        AddValue("result_goal_dress_positive", "You sold [data] of the selected dresses", SystemLanguage.English);
        AddValue("result_goal_dress_negative", "You did not sell [data] of the selected dresses", SystemLanguage.English);
        // Failure hints are fixed sentences with no placeholder. Four hint keys exist, money,
        // sales, chairs and advanced, in each language.
        AddValue("result_failed_hint_money", "Hint: You can increase the price per dress by buying items in the shop", SystemLanguage.English);
        AddValue("result_failed_hint_sales", "Hint: You can help more customers when you buy items in the shop", SystemLanguage.English);
        AddValue("result_failed_hint_chairs", "Hint: If you buy more chairs, you can help more customers", SystemLanguage.English);
        AddValue("result_failed_hint_advanced", "Hint: You can tap a customer to silence her and then walk back to help your first customer", SystemLanguage.English);

        // Single fixed title with no placeholder, looked up by its key like every other entry.
        AddValue("pause_title", "Game Pause", SystemLanguage.English);

        // Labels for the settings screen. "on" and "off" are separate keys, so a toggle label is
        // chosen by key, not built from a shared word.
        AddValue("settings", "Settings", SystemLanguage.English);
        AddValue("sounds", "Sounds", SystemLanguage.English);
        AddValue("music", "Music", SystemLanguage.English);
        AddValue("on", "On", SystemLanguage.English);
        AddValue("off", "Off", SystemLanguage.English);

        // Two reset-button states stored as separate keys, so switching the label after a reset is
        // just another GetValue call.
        AddValue("resetNormal", "Reset data", SystemLanguage.English);
        AddValue("resetCleared", "Data cleared", SystemLanguage.English);

        // Reward popup text. Both entries are fixed sentences with no "[data]" token.
        AddValue("rewardTitle", "Bonus received", SystemLanguage.English);
        AddValue("rewardDescription", "You received a new dress for in your store", SystemLanguage.English);


        // Tutorial keys run from "tutorial_step_0" to "tutorial_step_4" in every language. A key
        // built for a step outside 0 to 4 finds no entry and returns "Key not found".
        AddValue("tutorial_step_0", "Tap on the customer to direct your waiter to the customer.", SystemLanguage.English);
        AddValue("tutorial_step_1", "The customer made a choice. Tab the dress that the customer wants.", SystemLanguage.English);
        AddValue("tutorial_step_2", "If the customer wants to try the dress on, you tap on the fittingroom to help her.", SystemLanguage.English);
        AddValue("tutorial_step_3", "The customer wants to try another dress. Tab on the dress she wants to retrieve it.", SystemLanguage.English);
        AddValue("tutorial_step_4", "Tab on the desk to help the customer pay.", SystemLanguage.English);

        // Dutch block, entries 61 to 121. A Dutch lookup for "goal" first steps past all 61
        // English entries, because their language does not match, and finds the Dutch entry at
        // index 61.
        AddValue("goal", "Doel", SystemLanguage.Dutch);
        AddValue("market", "Winkel", SystemLanguage.Dutch);
        AddValue("play", "Spelen", SystemLanguage.Dutch);
        AddValue("day", "Dag", SystemLanguage.Dutch);
        AddValue("bank", "Bank", SystemLanguage.Dutch);
        AddValue("time", "Tijd", SystemLanguage.Dutch);
        AddValue("closed", "Gesloten", SystemLanguage.Dutch);
        AddValue("more_games", "Meer spellen", SystemLanguage.Dutch);

        AddValue("daily_goal_title", "Huidige Doel", SystemLanguage.Dutch);
        AddValue("daily_goal_type_money", "Je moet minimaal [data] Dollar verdienen vandaag.", SystemLanguage.Dutch);
        AddValue("daily_goal_type_sales", "Je moet minimaal [data] klanten helpen vandaag.", SystemLanguage.Dutch);
        AddValue("daily_goal_type_dress", "Verkoop [data] van deze jurken.", SystemLanguage.Dutch);
        AddValue("daily_goal_type_angry", "Maximaal [data] klanten mogen vandaag boos weg lopen.", SystemLanguage.Dutch);
        AddValue("daily_goal_type_angry_zero", "Geen enkele klant mag boos weg lopen.", SystemLanguage.Dutch);

        AddValue("shop_warning_required", "Dit item is beschikbaar vanaf dag [data]", SystemLanguage.Dutch);
        AddValue("shop_warning_bought", "Extra [data] gekocht. ", SystemLanguage.Dutch);
        AddValue("shop_warning_new_amount", "Je hebt er nu [data] in jouw winkel.", SystemLanguage.Dutch);
        AddValue("shop_warning_not_enough", "Niet genoeg geld om dit item te kopen.", SystemLanguage.Dutch);
        AddValue("shop_warning_desk_updated", "De balie is geupdate.", SystemLanguage.Dutch);
        AddValue("shop_warning_flour_updated", "Een extra plant is aan jouw winkel toegevoegd.", SystemLanguage.Dutch);
        AddValue("shop_warning_light_updated", "Boven elke stoel hangt nu een lamp.", SystemLanguage.Dutch);
        AddValue("shop_warning_ShopDesign_updated", "Jouw winkel is nu uitgevoerd met een gloednieuwe vloer.", SystemLanguage.Dutch);
        AddValue("shop_warning_ChairDesign_updated", "De stoelen in jouw winkel zijn nu geupdate.", SystemLanguage.Dutch);
        AddValue("shop_warning_RoomDesign_updated", "De paskamers in jouw winkel zijn nu geupdate.", SystemLanguage.Dutch);


        // Same item-noun keys as the English block. Only the value changes per language, so code
        // that passes one of these nouns into a template gets the noun in the active language.
        AddValue("room", "pashokje", SystemLanguage.Dutch);
        AddValue("chair", "stoel", SystemLanguage.Dutch);
        AddValue("waiter", "medewerkster", SystemLanguage.Dutch);
        AddValue("desk", "balie", SystemLanguage.Dutch);
        AddValue("flour", "bloem", SystemLanguage.Dutch);
        AddValue("chairdesign", "stoel design", SystemLanguage.Dutch);
        AddValue("roomdesign", "paskamer design", SystemLanguage.Dutch);

        AddValue("result_completed", "GEHAALD", SystemLanguage.Dutch);
        AddValue("result_failed", "MISLUKT", SystemLanguage.Dutch);

        AddValue("result_goal_dollar_positive", "Je verdiende [data] Dollar", SystemLanguage.Dutch);
        AddValue("result_goal_dollar_negative", "Het doel was [data] Dollar", SystemLanguage.Dutch);
        AddValue("result_goal_sales_positive", "Je hielp [data] klanten", SystemLanguage.Dutch);
        AddValue("result_goal_sales_negative", "Je hielp minder dan [data] klanten", SystemLanguage.Dutch);
        AddValue("result_goal_angry_positive", "Je had maar [data] klanten die boos weg liepen", SystemLanguage.Dutch);
        AddValue("result_goal_angry_positive_zero", "Geen enkele klant liep boos weg", SystemLanguage.Dutch);
        AddValue("result_goal_angry_negative", "Er liepen [data] klanten boos weg", SystemLanguage.Dutch);
        AddValue("result_goal_dress_positive", "Je verkocht [data] van de geselecteerde jurken", SystemLanguage.Dutch);
        AddValue("result_goal_dress_negative", "Je hebt minder dan [data] van de geselecteerde jurken verkocht", SystemLanguage.Dutch);
        AddValue("result_failed_hint_money", "Hint: Je kunt de prijs per jurk verhogen door item te kopen in de shop", SystemLanguage.Dutch);
        AddValue("result_failed_hint_sales", "Hint: Je kunt meer klanten helpen als je shop items koopt.", SystemLanguage.Dutch);
        AddValue("result_failed_hint_chairs", "Hint: Als je meer stoelen koopt in de shop kun je meer klanten helpen", SystemLanguage.Dutch);
        AddValue("result_failed_hint_advanced", "Hint: Laat klanten niet boos weg lopen.", SystemLanguage.Dutch);

        AddValue("pause_title", "Spel Gepauzeerd", SystemLanguage.Dutch);

        AddValue("settings", "Instellingen", SystemLanguage.Dutch);
        AddValue("sounds", "Geluiden", SystemLanguage.Dutch);
        AddValue("music", "Muziek", SystemLanguage.Dutch);
        AddValue("on", "Aan", SystemLanguage.Dutch);
        AddValue("off", "Uit", SystemLanguage.Dutch);

        AddValue("resetNormal", "Verwijder data", SystemLanguage.Dutch);
        AddValue("resetCleared", "Data verwijderd", SystemLanguage.Dutch);

        AddValue("rewardTitle", "Bonus ontvangen", SystemLanguage.Dutch);
        AddValue("rewardDescription", "Je hebt een nieuwe jurk ontvangen voor in je winkel", SystemLanguage.Dutch);

        AddValue("tutorial_step_0", "Druk op de klant om naar haar toe te lopen.", SystemLanguage.Dutch);
        AddValue("tutorial_step_1", "De klant heeft een keuze gemaakt. Druk op de jurk die de klant wil.", SystemLanguage.Dutch);
        AddValue("tutorial_step_2", "Als de klant de jurk wil passen druk je op de paskamer om haar te helpen.", SystemLanguage.Dutch);
        AddValue("tutorial_step_3", "De klant wil een andere jurk passen. Druk op de juiste jurk om die voor haar op te halen.", SystemLanguage.Dutch);
        AddValue("tutorial_step_4", "Druk op de kassa om de klant te helpen met afrekenen.", SystemLanguage.Dutch);

        // Spanish block, entries 122 to 182. It has the same 61 keys, so a Spanish lookup succeeds
        // for every key the English block defines.
        AddValue("goal", "Meta", SystemLanguage.Spanish);
        AddValue("market", "Tienda", SystemLanguage.Spanish);
        AddValue("play", "Jugar", SystemLanguage.Spanish);
        AddValue("day", "Día", SystemLanguage.Spanish);
        AddValue("bank", "Banco", SystemLanguage.Spanish);
        AddValue("time", "Tiempo", SystemLanguage.Spanish);
        AddValue("closed", "Cerrado", SystemLanguage.Spanish);
        AddValue("more_games", "Más juegos", SystemLanguage.Spanish);

        AddValue("daily_goal_title", "Meta diaria", SystemLanguage.Spanish);
        AddValue("daily_goal_type_money", "Debes de ganar [data] Dólares mínimo en este nivel.", SystemLanguage.Spanish);
        AddValue("daily_goal_type_sales", "Debes de ayudar al menos [data] clientes hoy.", SystemLanguage.Spanish);
        AddValue("daily_goal_type_dress", "Vende al menos [data] de estos vestidos.", SystemLanguage.Spanish);
        AddValue("daily_goal_type_angry", "Asegurate de que no salgan [data] clientes enfadados de la tienda hoy.", SystemLanguage.Spanish);
        // This value has two spaces before its last word and a trailing space. Lookups return the
        // stored string as it is, with no trimming.
        AddValue("daily_goal_type_angry_zero", "Asegurate de que no salgan clientes enfadados de la tienda  hoy. ", SystemLanguage.Spanish);

        AddValue("shop_warning_required", "Este artículo estará disponible cuando hayas alcanzado día [data].", SystemLanguage.Spanish);
        // The Spanish wording puts the "[data]" token after a colon rather than inside a sentence.
        // ReplaceValue does not care where the token sits, so word order can differ freely between
        // languages.
        AddValue("shop_warning_bought", "Comprado:  [data]. ", SystemLanguage.Spanish);
        AddValue("shop_warning_new_amount", "Ahora tienes [data] en su tienda", SystemLanguage.Spanish);
        AddValue("shop_warning_not_enough", "No tienes suficiente dinero para comprar este artículo.", SystemLanguage.Spanish);
        AddValue("shop_warning_desk_updated", "El mostrador ha sido modificado.", SystemLanguage.Spanish);
        AddValue("shop_warning_flour_updated", "Una planta más ha sido añadida a tu tienda.", SystemLanguage.Spanish);
        AddValue("shop_warning_light_updated", "Cada silla ahora tiene su propia luz.", SystemLanguage.Spanish);
        AddValue("shop_warning_ShopDesign_updated", "La nueva planta esta ahora instalada en tu tienda.", SystemLanguage.Spanish);
        AddValue("shop_warning_ChairDesign_updated", "El nuevo diseño de las sillas esta ahora instalada en tu tienda.", SystemLanguage.Spanish);
        AddValue("shop_warning_RoomDesign_updated", "El nuevo diseño del espacio esta ahora instalada en tu tienda.", SystemLanguage.Spanish);


        AddValue("room", "cambiador", SystemLanguage.Spanish);
        AddValue("chair", "silla", SystemLanguage.Spanish);
        AddValue("waiter", "dependienta", SystemLanguage.Spanish);
        AddValue("desk", "mostrador", SystemLanguage.Spanish);
        AddValue("flour", "planta", SystemLanguage.Spanish);
        AddValue("chairdesign", "diseño de las sillas", SystemLanguage.Spanish);
        AddValue("roomdesign", "diseño del espacio de la tienda", SystemLanguage.Spanish);

        AddValue("result_completed", "COMPLETADO", SystemLanguage.Spanish);
        AddValue("result_failed", "FALLADO", SystemLanguage.Spanish);

        AddValue("result_goal_dollar_positive", "Ha ganado [data] Dólares", SystemLanguage.Spanish);
        AddValue("result_goal_dollar_negative", "La meta era [data] Dólares", SystemLanguage.Spanish);
        AddValue("result_goal_sales_positive", "Ayudó a [data] clientes", SystemLanguage.Spanish);
        AddValue("result_goal_sales_negative", "No ayudó a [data] clientes", SystemLanguage.Spanish);
        AddValue("result_goal_angry_positive", "Sólo has tenido [data] clientes que han salido enfadados", SystemLanguage.Spanish);
        AddValue("result_goal_angry_positive_zero", "No has tenido ningún cliente que haya salido enfadado", SystemLanguage.Spanish);
        AddValue("result_goal_angry_negative", "Has tenido [data] clientes que han salido enfadados", SystemLanguage.Spanish);
        AddValue("result_goal_dress_positive", "Has vendido [data] de los vestidos seleccionados", SystemLanguage.Spanish);
        AddValue("result_goal_dress_negative", "No has vendido [data] de los vestidos seleccionados", SystemLanguage.Spanish);
        AddValue("result_failed_hint_money", "Un consejo: Puedes subir el precio por vestido si compras artículos en la tienda", SystemLanguage.Spanish);
        AddValue("result_failed_hint_sales", "Un consejo: Puedes ayudar más clientes si compras artículos en la tienda", SystemLanguage.Spanish);
        AddValue("result_failed_hint_chairs", "Un consejo: Si compras más sillas, podrás ayudar a más clientes", SystemLanguage.Spanish);
        AddValue("result_failed_hint_advanced", "Un consejo: Toque el cliente para silenciarla y vuelva a ayudar a su primer cliente", SystemLanguage.Spanish);

        AddValue("pause_title", "Juego pausado", SystemLanguage.Spanish);

        AddValue("settings", "Configuración", SystemLanguage.Spanish);
        AddValue("sounds", "Sonido", SystemLanguage.Spanish);
        AddValue("music", "Música", SystemLanguage.Spanish);
        AddValue("on", "Encendido", SystemLanguage.Spanish);
        AddValue("off", "Apagado", SystemLanguage.Spanish);

        AddValue("resetNormal", "Restablecer los datos", SystemLanguage.Spanish);
        AddValue("resetCleared", "Datos borrados", SystemLanguage.Spanish);

        AddValue("rewardTitle", "Bonificación recibida", SystemLanguage.Spanish);
        AddValue("rewardDescription", "Has recibido un vestido nuevo en su tienda", SystemLanguage.Spanish);

        AddValue("tutorial_step_0", "Toque al cliente para que la dependienta vaya a ayudarla.", SystemLanguage.Spanish);
        AddValue("tutorial_step_1", "El cliente se ha decicido. Toque el vestido que el cliente desee.", SystemLanguage.Spanish);
        AddValue("tutorial_step_2", "Si el cliente quiere probar el vestido, toque el cambiador para ayudarle.", SystemLanguage.Spanish);
        AddValue("tutorial_step_3", "El cliente quiere probar otro vestido. Toque el vestido que quiere para obtenerlo.", SystemLanguage.Spanish);
        AddValue("tutorial_step_4", "Toque el mostrador para que el cliente pueda pagar.", SystemLanguage.Spanish);

        // Portuguese block, entries 183 to 243. Its position in the list does not matter for
        // correctness, because every lookup filters on the language as well as the key.
        AddValue("goal", "Objetivo", SystemLanguage.Portuguese);
        AddValue("market", "Mercado", SystemLanguage.Portuguese);
        AddValue("play", "Jogar", SystemLanguage.Portuguese);
        AddValue("day", "Dia", SystemLanguage.Portuguese);
        AddValue("bank", "Banco", SystemLanguage.Portuguese);
        AddValue("time", "Tempo", SystemLanguage.Portuguese);
        AddValue("closed", "Fechado", SystemLanguage.Portuguese);
        AddValue("more_games", "Mais Jogos", SystemLanguage.Portuguese);

        AddValue("daily_goal_title", "Objetivo diário", SystemLanguage.Portuguese);
        AddValue("daily_goal_type_money", "Você precisa ganhar pelo menos [data] Dólares nesse nível.", SystemLanguage.Portuguese);
        AddValue("daily_goal_type_sales", "Você deve ajudar pelo menos [data] clientes hoje.", SystemLanguage.Portuguese);
        AddValue("daily_goal_type_dress", "Vender pelo menos [data] destes vestidos.", SystemLanguage.Portuguese);
        AddValue("daily_goal_type_angry", "Certifique-se de que não mais do que [data] clientes vão ficar irritados hoje.", SystemLanguage.Portuguese);
        AddValue("daily_goal_type_angry_zero", "Certifique-se de que nenhum cliente fique irritado hoje.", SystemLanguage.Portuguese);

        // Here the "[data]" token comes before the word for day, unlike the English template. The
        // template carries the word order for each language, so callers never need to change how
        // they call ReplaceValue per language.
        AddValue("shop_warning_required", "Este item estará disponível quando você chegar ao [data] dia.", SystemLanguage.Portuguese);
        AddValue("shop_warning_bought", "[data] extras comprados.", SystemLanguage.Portuguese);
        AddValue("shop_warning_new_amount", "Agora você tem [data] deles em sua loja.", SystemLanguage.Portuguese);
        AddValue("shop_warning_not_enough", "Dinheiro insuficiente para comprar este item.", SystemLanguage.Portuguese);
        AddValue("shop_warning_desk_updated", "O balcão foi atualizado.", SystemLanguage.Portuguese);
        AddValue("shop_warning_flour_updated", "Uma planta extra foi adicionada à sua loja.", SystemLanguage.Portuguese);
        AddValue("shop_warning_light_updated", "Cada cadeira tem agora uma luz.", SystemLanguage.Portuguese);
        AddValue("shop_warning_ShopDesign_updated", "O novo piso agora está instalado em sua loja.", SystemLanguage.Portuguese);
        AddValue("shop_warning_ChairDesign_updated", "O novo design de cadeira agora está instalado em sua loja.", SystemLanguage.Portuguese);
        AddValue("shop_warning_RoomDesign_updated", "O novo design de sala agora está instalado em sua loja.", SystemLanguage.Portuguese);


        AddValue("room", "sala", SystemLanguage.Portuguese);
        AddValue("chair", "cadeira", SystemLanguage.Portuguese);
        AddValue("waiter", "garçom", SystemLanguage.Portuguese);
        AddValue("desk", "escrivania", SystemLanguage.Portuguese);
        AddValue("flour", "farinha", SystemLanguage.Portuguese);
        AddValue("chairdesign", "design da cadeira", SystemLanguage.Portuguese);
        AddValue("roomdesign", "design da sala", SystemLanguage.Portuguese);

        AddValue("result_completed", "CONCLUÍDO", SystemLanguage.Portuguese);
        AddValue("result_failed", "FALHA", SystemLanguage.Portuguese);

        AddValue("result_goal_dollar_positive", "Você ganhou [data] Dólares", SystemLanguage.Portuguese);
        AddValue("result_goal_dollar_negative", "O objetivo era [data] Dólares", SystemLanguage.Portuguese);
        AddValue("result_goal_sales_positive", "Você ajudou a [data] clientes", SystemLanguage.Portuguese);
        AddValue("result_goal_sales_negative", "Você não ajudou [data] clientes", SystemLanguage.Portuguese);
        AddValue("result_goal_angry_positive", "Você só tinha [data] clientes que saíram irritados", SystemLanguage.Portuguese);
        AddValue("result_goal_angry_positive_zero", "Você não tem nenhum cliente que saiu irritado", SystemLanguage.Portuguese);
        AddValue("result_goal_angry_negative", "Você tinha [data] clientes que saíram irritados", SystemLanguage.Portuguese);
        AddValue("result_goal_dress_positive", "Você vendeu [data] dos vestidos selecionados", SystemLanguage.Portuguese);
        AddValue("result_goal_dress_negative", "Você não vendeu [data] dos vestidos selecionados", SystemLanguage.Portuguese);
        AddValue("result_failed_hint_money", "Dica: Você pode aumentar o preço por vestido comprando itens na loja", SystemLanguage.Portuguese);
        AddValue("result_failed_hint_sales", "Dica: Você pode ajudar mais clientes quando você comprar itens na loja", SystemLanguage.Portuguese);
        AddValue("result_failed_hint_chairs", "Dica: Se você comprar mais cadeiras, você pode ajudar mais clientes", SystemLanguage.Portuguese);
        AddValue("result_failed_hint_advanced", "Dica: Você pode tocar um cliente para silenciá-lo e em seguida, caminhar de volta para ajudar o seu primeiro cliente", SystemLanguage.Portuguese);

        AddValue("pause_title", "Pausa no jogo", SystemLanguage.Portuguese);

        AddValue("settings", "Configurações", SystemLanguage.Portuguese);
        AddValue("sounds", "Sons", SystemLanguage.Portuguese);
        AddValue("music", "Música", SystemLanguage.Portuguese);
        AddValue("on", "Ligado", SystemLanguage.Portuguese);
        AddValue("off", "Desligado", SystemLanguage.Portuguese);

        AddValue("resetNormal", "Redefinir dados", SystemLanguage.Portuguese);
        AddValue("resetCleared", "Dados apagados", SystemLanguage.Portuguese);

        AddValue("rewardTitle", "Bônus recebido", SystemLanguage.Portuguese);
        AddValue("rewardDescription", "Você recebeu um vestido novo para sua loja", SystemLanguage.Portuguese);

        AddValue("tutorial_step_0", "Toque no cliente para mandar o seu garçom atendê-lo.", SystemLanguage.Portuguese);
        AddValue("tutorial_step_1", "O cliente fez uma escolha. Toque no vestido que o cliente quer.", SystemLanguage.Portuguese);
        AddValue("tutorial_step_2", "Se o cliente quiser experimentar o vestido, toque no provador para ajudá-lo.", SystemLanguage.Portuguese);
        AddValue("tutorial_step_3", "O cliente quer experimentar outro vestido. Toque no vestido que ele quer experimentar novamente.", SystemLanguage.Portuguese);
        AddValue("tutorial_step_4", "Toque sobre a mesa para ajudar o cliente pagar.", SystemLanguage.Portuguese);

        // Arabic block, entries 244 to 304. It is added before the Indonesian block even though
        // _availableLanguages lists Indonesian first. The two lists are independent, and only
        // language membership, not order, links them.
        AddValue("goal", "هدف", SystemLanguage.Arabic);
        AddValue("market", "سوق", SystemLanguage.Arabic);
        AddValue("play", "لعب", SystemLanguage.Arabic);
        AddValue("day", "يوم", SystemLanguage.Arabic);
        AddValue("bank", "بنك", SystemLanguage.Arabic);
        AddValue("time", "زمن", SystemLanguage.Arabic);
        AddValue("closed", "مغلق", SystemLanguage.Arabic);
        AddValue("more_games", "المزيد من الألعاب", SystemLanguage.Arabic);

        AddValue("daily_goal_title", "الهدف اليومي", SystemLanguage.Arabic);
        // The Arabic templates keep the same ASCII "[data]" token, so ReplaceValue fills them
        // exactly as it fills the Latin-script ones.
        AddValue("daily_goal_type_money", "عليك كسب [data] دولار في هذا المستوى.", SystemLanguage.Arabic);
        AddValue("daily_goal_type_sales", "عليك مساعدة [data] عميل على الأقل اليوم.", SystemLanguage.Arabic);
        AddValue("daily_goal_type_dress", "شاهد [data] على الأقل من هذه الفساتين.", SystemLanguage.Arabic);
        AddValue("daily_goal_type_angry", "تأكد من عدم خروج أكثر [data] عملاء غضبانين اليوم.", SystemLanguage.Arabic);
        AddValue("daily_goal_type_angry_zero", "تأكد من عدم خروج أي عملاء عضبانين اليوم.", SystemLanguage.Arabic);

        AddValue("shop_warning_required", "سوف يتوفر هذا العنصر عندما تصل إلى اليوم [data].", SystemLanguage.Arabic);
        AddValue("shop_warning_bought", "تم شراء [data]. ", SystemLanguage.Arabic);
        AddValue("shop_warning_new_amount", "لديك الآن [data] منهم في متجرك.", SystemLanguage.Arabic);
        AddValue("shop_warning_not_enough", "ليس لديك ما يكفي من المال لشراء هذا العنصر.", SystemLanguage.Arabic);
        AddValue("shop_warning_desk_updated", "تم تحديث المكتب.", SystemLanguage.Arabic);
        AddValue("shop_warning_flour_updated", "تم إضافة نبات إضافي إلى متجرك.", SystemLanguage.Arabic);
        AddValue("shop_warning_light_updated", "كل مقعد الآن به كرسي.", SystemLanguage.Arabic);
        AddValue("shop_warning_ShopDesign_updated", "تم وضع أرضية جديدة في متجرك.", SystemLanguage.Arabic);
        AddValue("shop_warning_ChairDesign_updated", "تم وضع المقاعد ذات التصميم الجديد في متجرك.", SystemLanguage.Arabic);
        AddValue("shop_warning_RoomDesign_updated", "تم وضع غرفة بتصميم جديد في متجرك.", SystemLanguage.Arabic);

        AddValue("room", "غرفة", SystemLanguage.Arabic);
        AddValue("chair", "مقعد", SystemLanguage.Arabic);
        AddValue("waiter", "نادل", SystemLanguage.Arabic);
        AddValue("desk", "مكتب", SystemLanguage.Arabic);
        AddValue("flour", "أرضية", SystemLanguage.Arabic);
        AddValue("chairdesign", "تصميم المقعد", SystemLanguage.Arabic);
        AddValue("roomdesign", "تصميم الغرفة", SystemLanguage.Arabic);

        AddValue("result_completed", "تم", SystemLanguage.Arabic);
        AddValue("result_failed", "فشل", SystemLanguage.Arabic);

        AddValue("result_goal_dollar_positive", "لقد ربحت [data] دولار", SystemLanguage.Arabic);
        AddValue("result_goal_dollar_negative", "كان الهدف [data] دولار", SystemLanguage.Arabic);
        AddValue("result_goal_sales_positive", "لقد ساعدت [data] عميل", SystemLanguage.Arabic);
        AddValue("result_goal_sales_negative", "لم تساعد [data] عميلا", SystemLanguage.Arabic);
        AddValue("result_goal_angry_positive", "غادر [data] عملاء غضبانين فقط", SystemLanguage.Arabic);
        AddValue("result_goal_angry_positive_zero", "لم يغادر أي من عملائك غضبانا", SystemLanguage.Arabic);
        AddValue("result_goal_angry_negative", "غادر [data] عملاء غضبانين", SystemLanguage.Arabic);
        AddValue("result_goal_dress_positive", "بعت [data] فستانا من الفساتين المختارة", SystemLanguage.Arabic);
        AddValue("result_goal_dress_negative", "لم تبع [data] من الفساتين من المختارة", SystemLanguage.Arabic);
        AddValue("result_failed_hint_money", "تلميح: يمكنك زيادة سعر فستان عن طريق شراء سلع من المحل", SystemLanguage.Arabic);
        AddValue("result_failed_hint_sales", "تلميح: يمكنك مساعدة المزيد من العملاء عند شراء سلع من المحل", SystemLanguage.Arabic);
        AddValue("result_failed_hint_chairs", "تلميح: إذا اشتريت المزيد من المقاعد، يمكنك مساعدة المزيد من العملاء", SystemLanguage.Arabic);
        AddValue("result_failed_hint_advanced", "تلميح: يمكنك الضغط على أحد العمليات لإسكاتها ثم السير لسماعدة عمليك الأول", SystemLanguage.Arabic);

        AddValue("pause_title", "توقفت اللعبة", SystemLanguage.Arabic);

        AddValue("settings", "الإعدادات", SystemLanguage.Arabic);
        AddValue("sounds", "الأصوات", SystemLanguage.Arabic);
        AddValue("music", "موسيقى", SystemLanguage.Arabic);
        AddValue("on", "تشغيل", SystemLanguage.Arabic);
        AddValue("off", "إيقاف", SystemLanguage.Arabic);

        AddValue("resetNormal", "إعادة تعيين البيانات", SystemLanguage.Arabic);
        AddValue("resetCleared", "تم مسح البيانات", SystemLanguage.Arabic);

        AddValue("rewardTitle", "تم تلقي المكافأة", SystemLanguage.Arabic);
        AddValue("rewardDescription", "لقد تلقيت فستانا جديدا لمتجرك", SystemLanguage.Arabic);

        AddValue("tutorial_step_0", "اضغط على العميل لتوجيه النادل إليه.", SystemLanguage.Arabic);
        AddValue("tutorial_step_1", "لقد قرر العميل أحد الخيارات. اضغط على الفتسان الذي يريده العميل.", SystemLanguage.Arabic);
        AddValue("tutorial_step_2", "إذا قررت العميلة تجربة الفستان، عليك الضغط على غرفة تبديل الثياب لمساعدتها.", SystemLanguage.Arabic);
        AddValue("tutorial_step_3", "تريد العميلة تجربة فستانا آخر. اضغط على الفتسان الذي تريده لاستعادته.", SystemLanguage.Arabic);
        AddValue("tutorial_step_4", "اضغط على المكتب لمساعدة العميلة على السداد.", SystemLanguage.Arabic);

        // Indonesian block, the last 61 entries, at indices 305 to 365. Indonesian lookups scan
        // the most entries: "goal" is found only at index 305, after the whole table above it has
        // been checked and skipped.
        AddValue("goal", "Sasaran", SystemLanguage.Indonesian);
        AddValue("market", "Pasar", SystemLanguage.Indonesian);
        AddValue("play", "Main", SystemLanguage.Indonesian);
        AddValue("day", "Hari", SystemLanguage.Indonesian);
        AddValue("bank", "Bank", SystemLanguage.Indonesian);
        AddValue("time", "Waktu", SystemLanguage.Indonesian);
        AddValue("closed", "Tutup", SystemLanguage.Indonesian);
        AddValue("more_games", "Permainan Lainnya", SystemLanguage.Indonesian);

        AddValue("daily_goal_title", "Sasaran Harian", SystemLanguage.Indonesian);
        AddValue("daily_goal_type_money", "Kamu harus menghasilkan sedikitnya [data] Dolar di level ini.", SystemLanguage.Indonesian);
        AddValue("daily_goal_type_sales", "Kamu harus membantu sedikitnya [data] pelanggan hari ini.", SystemLanguage.Indonesian);
        AddValue("daily_goal_type_dress", "Jual sedikitnya [data] dari pakaian ini.", SystemLanguage.Indonesian);
        AddValue("daily_goal_type_angry", "Pastikan tidak lebih dari [data] pelanggan yang pergi karena marah hari ini.", SystemLanguage.Indonesian);
        AddValue("daily_goal_type_angry_zero", "Pastikan tidak ada pelanggan yang pergi karena marah hari ini.", SystemLanguage.Indonesian);

        AddValue("shop_warning_required", "Barang ini akan tersedia setelah kamu mencapai Hari [data].", SystemLanguage.Indonesian);
        AddValue("shop_warning_bought", "[data] ekstra telah dibeli.", SystemLanguage.Indonesian);
        AddValue("shop_warning_new_amount", "Sekarang kamu mempunyai [data] di tokomu.", SystemLanguage.Indonesian);
        AddValue("shop_warning_not_enough", "Tidak cukup uang untuk membeli barang ini.", SystemLanguage.Indonesian);
        AddValue("shop_warning_desk_updated", "Meja kasir telah diperbarui.", SystemLanguage.Indonesian);
        AddValue("shop_warning_flour_updated", "Tanaman ekstra telah ditambahkan ke tokomu.", SystemLanguage.Indonesian);
        AddValue("shop_warning_light_updated", "Setiap kursi telah memiliki lampu sekarang.", SystemLanguage.Indonesian);
        AddValue("shop_warning_ShopDesign_updated", "Lantai baru telah dipasang di tokomu.", SystemLanguage.Indonesian);
        AddValue("shop_warning_ChairDesign_updated", "Desain kursi baru telah dipasang di tokomu.", SystemLanguage.Indonesian);
        AddValue("shop_warning_RoomDesign_updated", "Desain ruangan baru telah dipasang di tokomu.", SystemLanguage.Indonesian);

        AddValue("room", "ruangan", SystemLanguage.Indonesian);
        AddValue("chair", "kursi", SystemLanguage.Indonesian);
        AddValue("waiter", "pelayan", SystemLanguage.Indonesian);
        AddValue("desk", "meja kasir", SystemLanguage.Indonesian);
        AddValue("flour", "lantai", SystemLanguage.Indonesian);
        AddValue("chairdesign", "desain kursi", SystemLanguage.Indonesian);
        AddValue("roomdesign", "desain ruangan", SystemLanguage.Indonesian);

        AddValue("result_completed", "SELESAI", SystemLanguage.Indonesian);
        AddValue("result_failed", "GAGAL", SystemLanguage.Indonesian);

        AddValue("result_goal_dollar_positive", "Kamu menghasilkan [data] Dolar", SystemLanguage.Indonesian);
        AddValue("result_goal_dollar_negative", "Sasarannya adalah [data] Dolar", SystemLanguage.Indonesian);
        AddValue("result_goal_sales_positive", "Kamu membantu [data] pelanggan", SystemLanguage.Indonesian);
        AddValue("result_goal_sales_negative", "Kamu tidak membantu [data] pelanggan", SystemLanguage.Indonesian);
        AddValue("result_goal_angry_positive", "Kamu hanya mendapati [data] pelanggan yang pergi karena marah", SystemLanguage.Indonesian);
        AddValue("result_goal_angry_positive_zero", "Kamu tidak mendapati satu pun pelanggan yang pergi karena marah", SystemLanguage.Indonesian);
        AddValue("result_goal_angry_negative", "Kamu mendapati [data] pelanggan yang pergi karena marah", SystemLanguage.Indonesian);
        AddValue("result_goal_dress_positive", "Kamu menjual [data] dari pakaian pilihan", SystemLanguage.Indonesian);
        AddValue("result_goal_dress_negative", "Kamu tidak menjual [data] dari pakaian pilihan", SystemLanguage.Indonesian);
        AddValue("result_failed_hint_money", "Petunjuk: Kamu bisa menaikkan harga per pakaian dengan membeli barang di toko", SystemLanguage.Indonesian);
        AddValue("result_failed_hint_sales", "Petunjuk: Kamu bisa membantu lebih banyak pelanggan ketika kamu membeli barang di toko", SystemLanguage.Indonesian);
        AddValue("result_failed_hint_chairs", "Petunjuk: Jika kamu membeli kursi lebih banyak, kamu bisa membantu lebih banyak pelanggan", SystemLanguage.Indonesian);
        AddValue("result_failed_hint_advanced", "Petunjuk: Kamu bisa mengetuk seorang pelanggan untuk menenangkannya, lalu kembali membantu pelanggan pertamamu", SystemLanguage.Indonesian);

        AddValue("pause_title", "Permainan Dijeda", SystemLanguage.Indonesian);

        AddValue("settings", "Pengaturan", SystemLanguage.Indonesian);
        AddValue("sounds", "Suara", SystemLanguage.Indonesian);
        AddValue("music", "Musik", SystemLanguage.Indonesian);
        AddValue("on", "Hidup", SystemLanguage.Indonesian);
        AddValue("off", "Mati", SystemLanguage.Indonesian);

        AddValue("resetNormal", "Atur ulang data", SystemLanguage.Indonesian);
        AddValue("resetCleared", "Data dikosongkan", SystemLanguage.Indonesian);

        AddValue("rewardTitle", "Bonus diterima", SystemLanguage.Indonesian);
        AddValue("rewardDescription", "Kamu menerima pakaian baru di tokomu", SystemLanguage.Indonesian);

        AddValue("tutorial_step_0", "Ketuk pada pelanggan untuk mengarahkan pelayanmu kepadanya.", SystemLanguage.Indonesian);
        AddValue("tutorial_step_1", "Pelanggan telah menentukan pilihan. Ketuk pada pakaian yang diinginkan pelanggan.", SystemLanguage.Indonesian);
        AddValue("tutorial_step_2", "Jika pelanggan ingin mencoba pakaian, ketuk ruang ganti untuk membantunya.", SystemLanguage.Indonesian);
        AddValue("tutorial_step_3", "Pelanggan ingin mencoba pakaian lainnya. Ketuk pada pakaian yang ingin dia ambil kembali.", SystemLanguage.Indonesian);
        // This is the final AddValue call, so one full SetLanguage run leaves 366 entries in
        // _data: 6 languages times 61 keys.
        AddValue("tutorial_step_4", "Ketuk pada meja kasir untuk membantu pelanggan membayar.", SystemLanguage.Indonesian);


    }

    /// <summary>
    /// Appends one key, value and language entry. It is public, so other code can add strings at
    /// runtime. An entry added this way cannot override an existing key for the same language,
    /// because GetValue returns the earliest match.
    /// </summary>
    public static void AddValue(string key, string value, SystemLanguage language)
    {
        // Lazily creates the list, so AddValue works even if it is called before SetLanguage and
        // needs no setup step of its own.
        if (_data == null)
        {
            _data = new List<LangObject>();
        }
        // No duplicate check: the same key and language can be stored many times, and only the
        // first copy is ever returned.
        _data.Add(new LangObject(key, value, language));
    }

    /// <summary>
    /// Returns the text for a key in the active language using a linear scan, so the cost grows
    /// with table size. After one SetLanguage call, a miss checks all 366 entries. The language is
    /// read at call time, so a change to _language affects every later lookup but not strings a
    /// caller has already fetched.
    /// </summary>
    public static string GetValue(string key)
    {
        // Guards against a lookup before any AddValue or SetLanguage call. In that case the loop
        // is skipped and the fallback string is returned.
        if (_data != null)
        {
            for (int i = 0; i < _data.Count; i++)
            {
                // Both the key and the language must match, so an English entry is never returned
                // while another language is active, even if that language lacks the key. Key
                // comparison is exact and case-sensitive: "Goal" does not match "goal".
                if (_data[i].Key == key && _data[i].Language == _language)
                {
                    // Returns on the first match, which makes insertion order decide between
                    // duplicates and keeps repeated SetLanguage calls from changing results.
                    return _data[i].Value;
                }
            }
        }
        // A fixed English marker, not null, so callers can show or format the result without a
        // null check. It also means a real missing key shows up as visible text on screen instead
        // of failing.
        return "Key not found";
    }

    /// <summary>
    /// Fills a template by replacing every "[data]" token with newValue. It does not look up the
    /// key or check the language, so callers usually pass it a GetValue result. Example: "You must
    /// help at least [data] customers today." with "12" gives "You must help at least 12 customers
    /// today." A template with no token, such as a "_zero" variant, comes back unchanged.
    /// </summary>
    public static string ReplaceValue(string source, string newValue)
    {
        // string.Replace swaps all occurrences, not just the first, and matches the token exactly,
        // case included. A null source throws a NullReferenceException, while a null newValue
        // removes the token instead of filling it. The result is a new string, and the stored
        // template is left as it was.
        return (source.Replace("[data]", newValue));
    }
}
