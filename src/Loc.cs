/*
 * Supplies the translated interface text of the Settings window in five languages and tells the
 * interface when the language changes. Every key in a static table maps to an array of five
 * strings whose positions follow the Codes array, and the current language code picks the
 * position. A lookup tries that table, then IFlagLoc.Table, and finally returns the key text
 * unchanged. The shared state is the Current instance: assigning its Language reduces the value to
 * a shipped code, then raises PropertyChanged for the property and for the indexer, and finally
 * the static LanguageChanged event. XAML bindings through the indexer and code that subscribes to
 * the event therefore both pick up the new text. DefaultLanguage offers the operating-system
 * language as a starting choice, but something else has to assign it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Media;

namespace ValmeNia.Plugin
{
    /// <summary>Interface language of the Settings window.</summary>
    public class Loc : INotifyPropertyChanged
    {
        /// <summary>Language codes, in flag-menu order. Only these have strings.</summary>
        static readonly string[] Codes = { "fr", "en", "es", "it", "de" };

        /// <summary>
        /// Shared instance that XAML reaches through x:Static, as the indexer's summary shows.
        /// Static field initializers run in textual order, so this object is built after Codes is
        /// set but before Table is assigned. Its construction only builds the Languages list and
        /// sets the language field, so that order does no harm today. If the constructor or an
        /// instance initializer ever called T, it would hit a null Table and throw while the type
        /// initializes. Current starts in English because of the field default, and stays that way
        /// until a caller assigns Language.
        /// </summary>
        public static Loc Current { get; } = new Loc();
        /// <summary>
        /// Entries for the language picker, in the same order as Codes, but kept as a separate
        /// list. Adding or removing a language means editing Codes, this list and every row of
        /// Table together. Each Code here must also appear in Codes; otherwise the Language setter
        /// would turn it into "en". The list is an instance property, so each new Loc builds its
        /// own list and calls the Flags factory methods again. The array is exposed as
        /// IReadOnlyList, so callers cannot swap entries through this property.
        /// </summary>
        public IReadOnlyList<LanguageOption> Languages { get; } = new[]
        {
            new LanguageOption("fr", "Français", Flags.France()),
            new LanguageOption("en", "English", Flags.UnitedKingdom()),
            new LanguageOption("es", "Español", Flags.Spain()),
            new LanguageOption("it", "Italiano", Flags.Italy()),
            new LanguageOption("de", "Deutsch", Flags.Germany()),
        };

        /// <summary>
        /// Holds one picker row: the code to assign, the name to show and the flag image. It is
        /// immutable after construction because every property is get-only and set once in the
        /// constructor. Nothing here links an option to the Language property; whatever handles the
        /// picker has to copy Code across.
        /// </summary>
        public class LanguageOption
        {
            /// <summary>
            /// Two-letter code that is meant to be assigned to Language. The Language setter checks
            /// it against Codes, so an option whose code is missing there would switch the
            /// interface to English.
            /// </summary>
            public string Code { get; }
            /// <summary>
            /// Native name of the language, stored as a fixed string rather than looked up with T.
            /// It reads the same whatever language is active, so a user can find their own language
            /// in the list while the interface is in another one.
            /// </summary>
            public string Name { get; }
            /// <summary>
            /// WPF image shown beside the name. It comes from whatever the Flags method returned
            /// when the Languages list was built, and nothing here replaces it later.
            /// </summary>
            public ImageSource Flag { get; }
            /// <summary>
            /// Stores the three arguments exactly as given. There is no check for null or empty
            /// values, so a null name or flag only shows up later in the picker.
            /// </summary>
            public LanguageOption(string code, string name, ImageSource flag) { Code = code; Name = name; Flag = flag; }
        }

        /// <summary>
        /// Instance notification for WPF bindings. Only the Language setter raises it, always with
        /// this instance as sender, and only when the stored code actually changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Static, argument-free signal for code that does not rely on bindings. Handlers must read
        /// Current.Language or call T themselves, because no values are passed. The event is raised
        /// after the instance's PropertyChanged notifications. Because the delegate is static, a
        /// subscriber stays referenced by it until it unsubscribes.
        /// </summary>
        public static event Action LanguageChanged;

        /// <summary>
        /// Backing field, always one of the entries of Codes. It starts as "en" and the setter only
        /// ever stores a member of Codes. T relies on this to find a valid column; its fallback to
        /// the English column only matters if that rule is ever broken.
        /// </summary>
        string language = "en";
        /// <summary>Current language code — the chosen one, or English if the chosen one is none we ship.</summary>
        public string Language
        {
            // Returns the stored code as is. Because of the field's rule, this is never null and
            // never a code without strings: a requested "pt" reads back as "en".
            get { return language; }
            // Normalises the value, leaves without effect when nothing changes, stores the new
            // code, and only then notifies. Listeners therefore always see the new state when they
            // run.
            set
            {
                // Membership check with the default string equality. It is case-sensitive and
                // exact, so "FR" or "fr-FR" is not found and becomes "en". A null value is not
                // found either, so it also becomes English instead of throwing. Only the five
                // exact codes in Codes get through unchanged.
                string v = Codes.Contains(value) ? value : "en";
                // Compared after normalising, so any two requests that land on the same code count
                // as no change. For example, setting "xx" while the language is already "en"
                // raises no event. Without this early return, every repeated assignment would
                // refresh all indexer bindings and call every LanguageChanged handler.
                if (v == language) return;
                // The field is written before any event is raised. Handlers that call T, F or the
                // indexer while being notified therefore already get text in the new language.
                language = v;
                // Refreshes bindings to the Language property itself, such as the current
                // selection in the language picker.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Language"));
                // "Item[]" is the WPF property name for the indexer. Raising it makes every
                // {Binding [Key]} on this instance read its key again through T. Without it, text
                // bound through the indexer would stay in the old language, because the key
                // strings themselves never change.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Item[]"));
                // Raised last and with a null-conditional call, so having no subscribers is fine.
                // Any code that builds strings by hand with T or F should subscribe here and
                // rebuild them, because the PropertyChanged events only refresh bindings.
                LanguageChanged?.Invoke();
            }
        }

        /// <summary>
        /// Translation rows: each key maps to exactly five strings in the order of Codes (French,
        /// English, Spanish, Italian, German). T picks a column by position, so the columns must
        /// line up: for "ColRed", index 3 (Italian) gives "Rosso" and index 4 gives "Rot". A row
        /// with fewer than five entries would throw IndexOutOfRangeException for the later
        /// languages. Keys are case-sensitive. The entries use index initializers, so a repeated
        /// key silently keeps its last row instead of throwing. Rows with {0} or {1} are meant for
        /// F. The field is readonly, but the dictionary itself can still be changed.
        /// </summary>
        static readonly Dictionary<string, string[]> Table = new Dictionary<string, string[]>
        {
            ["SettingsTitle"] = new[] { "Réglages ValmeNia 2\" Dash", "ValmeNia 2\" Dash Settings", "Ajustes ValmeNia 2\" Dash", "Impostazioni ValmeNia 2\" Dash", "ValmeNia 2\" Dash Einstellungen" },
            ["Language"] = new[] { "Langue", "Language", "Idioma", "Lingua", "Sprache" },
            ["NbDashboards"] = new[] { "Nombre de dashboards :", "Number of dashboards:", "Número de dashboards:", "Numero di dashboard:", "Anzahl Dashboards:" },
            ["NbDashboardsHint"] = new[] { "choisissez la page de chaque écran ci-dessous", "choose the page of each display below", "elija la página de cada pantalla abajo", "scegli la pagina di ogni schermo qui sotto", "Seite jedes Displays unten wählen" },
            ["DisplayIp"] = new[] { "IP écran {0} :", "Display {0} IP:", "IP pantalla {0}:", "IP schermo {0}:", "IP Display {0}:" },
            ["PageTooltip"] = new[] { "Page affichée sur cet écran", "Page shown on this display", "Página mostrada en esta pantalla", "Pagina mostrata su questo schermo", "Auf diesem Display angezeigte Seite" },
            ["TargetFps"] = new[] { "FPS visés :", "Target FPS:", "FPS objetivo:", "FPS obiettivo:", "Ziel-FPS:" },
            ["Brightness"] = new[] { "Luminosité :", "Display Brightness:", "Brillo:", "Luminosità:", "Helligkeit:" },
            ["ActiveTheme"] = new[] { "Thème en course :", "Active Theme:", "Tema en carrera:", "Tema in gara:", "Aktives Theme:" },
            ["IdleTheme"] = new[] { "Thème au repos :", "Idle Theme:", "Tema en reposo:", "Tema a riposo:", "Ruhe-Theme:" },
            ["ThA0"] = new[] { "Désactivé (thème repos)", "Off (Use Idle Theme)", "Apagado (tema reposo)", "Spento (tema riposo)", "Aus (Ruhe-Theme)" },
            ["ThA1"] = new[] { "MODE SIMHUB (dash actif)", "SIMHUB MODE (Active Dash)", "MODO SIMHUB (dash activo)", "MODALITÀ SIMHUB (dash attivo)", "SIMHUB-MODUS (aktives Dash)" },
            ["ThA2"] = new[] { "THÈME PILOTE (actif)", "DRIVER THEME (Active)", "TEMA PILOTO (activo)", "TEMA PILOTA (attivo)", "FAHRER-THEME (aktiv)" },
            ["ThI0"] = new[] { "Éteint (luminosité 0 %)", "Off (Brightness 0%)", "Apagado (brillo 0 %)", "Spento (luminosità 0 %)", "Aus (Helligkeit 0 %)" },
            ["ThI1"] = new[] { "Météo et horloge du jour", "Weather Clock Today", "Tiempo y reloj de hoy", "Meteo e orologio di oggi", "Wetter-Uhr heute" },
            ["ThI2"] = new[] { "Prévisions météo", "Weather Forecast", "Previsión del tiempo", "Previsioni meteo", "Wettervorhersage" },
            ["ThI3"] = new[] { "MODE SIMHUB (au repos)", "SIMHUB MODE (Idle Time)", "MODO SIMHUB (en reposo)", "MODALITÀ SIMHUB (a riposo)", "SIMHUB-MODUS (Ruhe)" },
            ["ThI4"] = new[] { "Horloge style 1", "Time Style 1", "Reloj estilo 1", "Orologio stile 1", "Uhr Stil 1" },
            ["ThI5"] = new[] { "Horloge style 2", "Time Style 2", "Reloj estilo 2", "Orologio stile 2", "Uhr Stil 2" },
            ["ThI6"] = new[] { "Horloge style 3", "Time Style 3", "Reloj estilo 3", "Orologio stile 3", "Uhr Stil 3" },
            ["ThI7"] = new[] { "Horloge météo simple", "Simple Weather Clock", "Reloj del tiempo simple", "Orologio meteo semplice", "Einfache Wetter-Uhr" },
            ["ThI8"] = new[] { "THÈME PILOTE (au repos)", "DRIVER THEME (Idle)", "TEMA PILOTO (en reposo)", "TEMA PILOTA (a riposo)", "FAHRER-THEME (Ruhe)" },
            ["BtnSync"] = new[] { "Synchroniser réglages et thème", "Sync Settings & Theme", "Sincronizar ajustes y tema", "Sincronizza impostazioni e tema", "Einstellungen & Theme sync." },
            ["BtnReset"] = new[] { "Tout réinitialiser", "Reset ALL Settings", "Restablecer todo", "Ripristina tutto", "Alles zurücksetzen" },
            ["Status"] = new[] { "Statut :", "Status:", "Estado:", "Stato:", "Status:" },
            ["RefreshRate"] = new[] { "Rafraîchissement :", "Refresh Rate:", "Refresco:", "Aggiornamento:", "Bildrate:" },
            ["LivePreview"] = new[] { "Aperçu en direct", "Live Preview", "Vista previa", "Anteprima live", "Live-Vorschau" },
            ["Effects"] = new[] { "Effets d'affichage", "Display Effects", "Efectos de pantalla", "Effetti di visualizzazione", "Anzeige-Effekte" },
            ["Spotter"] = new[] { "Activer le spotter (barres rouges sur les côtés)", "Enable Spotter (Red bars on sides)", "Activar spotter (barras rojas laterales)", "Attiva spotter (barre rosse laterali)", "Spotter aktivieren (rote Seitenbalken)" },
            ["SpotterHint"] = new[] { "Affiche une barre rouge à gauche ou à droite quand une voiture est à côté de vous.", "Displays 5px red bars on the left/right edge when a car is next to you.", "Muestra una barra roja a la izquierda o derecha cuando un coche está a su lado.", "Mostra una barra rossa a sinistra o a destra quando un'auto è accanto a te.", "Zeigt einen roten Balken links/rechts, wenn ein Auto neben Ihnen ist." },
            ["FlagBar"] = new[] { "Activer l'indicateur de drapeau (bande en haut)", "Enable Flag Indicator (Top bar)", "Activar indicador de bandera (barra superior)", "Attiva indicatore bandiera (barra in alto)", "Flaggen-Anzeige aktivieren (oberer Balken)" },
            ["FlagBarHint"] = new[] { "Affiche une bande de la couleur du drapeau (jaune, bleu…) en haut de l'écran quand un drapeau est actif. La page Drapeaux affiche les infos de session quand aucun drapeau n'est actif.", "Displays a colour-coded bar at the top (Yellow, Blue, etc.) when a flag is active. The Flags page shows the session info when no flag is out.", "Muestra una barra del color de la bandera (amarilla, azul…) arriba cuando hay una bandera activa. La página Banderas muestra la información de sesión si no hay bandera.", "Mostra una barra del colore della bandiera (gialla, blu…) in alto quando una bandiera è attiva. La pagina Bandiere mostra le info di sessione se non c'è bandiera.", "Zeigt oben einen Balken in Flaggenfarbe (Gelb, Blau…), wenn eine Flagge aktiv ist. Ohne Flagge zeigt die Flaggen-Seite die Session-Infos." },
            ["ManagePages"] = new[] { "Gestion des pages", "Manage Dashboard Pages", "Gestión de páginas", "Gestione pagine", "Seiten verwalten" },
            ["ManagePagesHint"] = new[] { "Ordre : utilisez les flèches pour réorganiser les pages. Cet ordre est celui du défilement en jeu.", "Order: Use arrows to reorder pages. The order here matches the cycle order in-game.", "Orden: use las flechas para reordenar las páginas. Es el orden de desplazamiento en el juego.", "Ordine: usa le frecce per riordinare le pagine. È l'ordine di scorrimento in gioco.", "Reihenfolge: Mit den Pfeilen Seiten umsortieren. Das ist die Reihenfolge im Spiel." },
            ["Show"] = new[] { "Afficher", "Show", "Mostrar", "Mostra", "Zeigen" },
            ["PcFollow"] = new[] { "Suivre les boutons (cycle)", "Follow buttons (cycle)", "Seguir botones (ciclo)", "Segui pulsanti (ciclo)", "Tasten folgen (Zyklus)" },
            ["Pc0"] = new[] { "Heure", "Time", "Hora", "Ora", "Uhrzeit" },
            ["Pc1"] = new[] { "Delta", "Delta", "Delta", "Delta", "Delta" },
            ["Pc2"] = new[] { "Temp. pneus", "Tyre temps", "Temp. neumáticos", "Temp. gomme", "Reifentemp." },
            ["Pc3"] = new[] { "Pressions pneus", "Tyre pressures", "Presión neumáticos", "Pressione gomme", "Reifendruck" },
            ["Pc4"] = new[] { "Carburant", "Fuel", "Combustible", "Carburante", "Kraftstoff" },
            ["Pc5"] = new[] { "TC / ABS", "TC / ABS", "TC / ABS", "TC / ABS", "TC / ABS" },
            ["Pc6"] = new[] { "Temps au tour", "Lap times", "Tiempos por vuelta", "Tempi sul giro", "Rundenzeiten" },
            ["Pc7"] = new[] { "Drapeaux", "Flags", "Banderas", "Bandiere", "Flaggen" },
            ["Pc8"] = new[] { "Session", "Session", "Sesión", "Sessione", "Session" },
            ["Pc9"] = new[] { "Rapport engagé", "Gear", "Marcha", "Marcia", "Gang" },
            ["Pc10"] = new[] { "Classement", "Position", "Posición", "Posizione", "Position" },
            ["Pc11"] = new[] { "Pilote (nom / numéro)", "Driver (name / number)", "Piloto (nombre / número)", "Pilota (nome / numero)", "Fahrer (Name / Nummer)" },
            ["DriverInfo"] = new[] { "Informations pilote", "Driver Information", "Información del piloto", "Informazioni pilota", "Fahrer-Informationen" },
            ["DriverHint"] = new[] { "Réglages du « THÈME PILOTE » :", "Settings for the 'DRIVER THEME' selection:", "Ajustes del «TEMA PILOTO»:", "Impostazioni del «TEMA PILOTA»:", "Einstellungen für das „FAHRER-THEME“:" },
            ["DriverName"] = new[] { "Nom du pilote :", "Driver Name:", "Nombre del piloto:", "Nome pilota:", "Fahrername:" },
            ["DriverNumber"] = new[] { "Numéro :", "Driver Number:", "Número:", "Numero:", "Startnummer:" },
            ["ColWhite"] = new[] { "Blanc", "White", "Blanco", "Bianco", "Weiß" },
            ["ColYellow"] = new[] { "Jaune", "Yellow", "Amarillo", "Giallo", "Gelb" },
            ["ColRed"] = new[] { "Rouge", "Red", "Rojo", "Rosso", "Rot" },
            ["ColLime"] = new[] { "Vert", "Lime", "Verde", "Verde", "Grün" },
            ["ColCyan"] = new[] { "Cyan", "Cyan", "Cian", "Ciano", "Cyan" },
            ["ColOrange"] = new[] { "Orange", "Orange", "Naranja", "Arancione", "Orange" },
            ["ColPurple"] = new[] { "Violet", "Purple", "Morado", "Viola", "Lila" },
            ["ColPink"] = new[] { "Rose", "Pink", "Rosa", "Rosa", "Rosa" },
            ["ColMagenta"] = new[] { "Magenta", "Magenta", "Magenta", "Magenta", "Magenta" },
            ["TipsTitle"] = new[] { "Instructions et astuces :", "Setup Instructions & Tips:", "Instrucciones y consejos:", "Istruzioni e consigli:", "Anleitung & Tipps:" },
            ["Tip1T"] = new[] { "1. Connexion :", "1. Connection:", "1. Conexión:", "1. Connessione:", "1. Verbindung:" },
            ["Tip1"] = new[] { "Choisissez le nombre de dashboards (1 à 10) et saisissez une adresse IP par dashboard. Pour chaque écran, choisissez une page fixe ou « Suivre les boutons » pour la faire défiler avec les boutons du volant ; l'aperçu montre le premier écran. Le PC et les dashboards doivent être sur le même réseau Wi-Fi. Après une coupure Wi-Fi, les écrans se reconnectent automatiquement.", "Choose the number of dashboards (1-10) and enter one IP address per dashboard. For each display, pick a fixed page or 'Follow buttons' to cycle it with your wheel buttons; the Live Preview shows the first display. PC and dashboards must be on the same WiFi network. After a WiFi drop the displays reconnect automatically.", "Elija el número de dashboards (1 a 10) e introduzca una dirección IP por dashboard. Para cada pantalla, elija una página fija o «Seguir botones» para cambiarla con los botones del volante; la vista previa muestra la primera pantalla. El PC y los dashboards deben estar en la misma red Wi-Fi. Tras un corte de Wi-Fi, las pantallas se reconectan automáticamente.", "Scegli il numero di dashboard (da 1 a 10) e inserisci un indirizzo IP per dashboard. Per ogni schermo scegli una pagina fissa o «Segui pulsanti» per scorrerla con i pulsanti del volante; l'anteprima mostra il primo schermo. PC e dashboard devono essere sulla stessa rete Wi-Fi. Dopo un'interruzione Wi-Fi gli schermi si riconnettono automaticamente.", "Anzahl der Dashboards (1–10) wählen und je Dashboard eine IP-Adresse eingeben. Für jedes Display eine feste Seite oder „Tasten folgen“ wählen, um mit den Lenkradtasten zu blättern; die Vorschau zeigt das erste Display. PC und Dashboards müssen im selben WLAN sein. Nach einem WLAN-Ausfall verbinden sich die Displays automatisch neu." },
            ["Tip2T"] = new[] { "2. Thèmes :", "2. Theme Setup:", "2. Temas:", "2. Temi:", "2. Themes:" },
            ["Tip2"] = new[] { "Choisissez un « Thème en course » et un « Thème au repos ». Mettez le thème au repos sur « Éteint » pour couper l'écran quand aucun jeu ne tourne.", "Select an 'Active Theme' (racing) and an 'Idle Theme' (standby). Set Idle to 'Off' to turn off the screen when no sim is running.", "Elija un «Tema en carrera» y un «Tema en reposo». Ponga el tema en reposo en «Apagado» para apagar la pantalla cuando no haya ningún juego.", "Scegli un «Tema in gara» e un «Tema a riposo». Imposta il tema a riposo su «Spento» per spegnere lo schermo quando nessun gioco è attivo.", "Ein „Aktives Theme“ (Rennen) und ein „Ruhe-Theme“ wählen. Ruhe auf „Aus“ stellen, um den Bildschirm ohne laufende Sim abzuschalten." },
            ["Tip3T"] = new[] { "3. Synchronisation :", "3. Syncing:", "3. Sincronización:", "3. Sincronizzazione:", "3. Synchronisieren:" },
            ["Tip3"] = new[] { "Cliquez sur « Synchroniser réglages et thème » pour appliquer vos choix. L'écran bascule automatiquement au lancement et à l'arrêt du jeu.", "Click 'Sync Settings & Theme' to apply your choices. The display switches automatically when the simulation starts or stops.", "Pulse «Sincronizar ajustes y tema» para aplicar sus cambios. La pantalla cambia automáticamente al iniciar o cerrar el juego.", "Clicca «Sincronizza impostazioni e tema» per applicare le scelte. Lo schermo cambia automaticamente all'avvio e alla chiusura del gioco.", "„Einstellungen & Theme sync.“ klicken, um die Auswahl zu übernehmen. Das Display wechselt automatisch beim Start und Ende der Simulation." },
            ["Tip4T"] = new[] { "4. Boutons :", "4. Button Mapping:", "4. Botones:", "4. Pulsanti:", "4. Tastenbelegung:" },
            ["Tip4"] = new[] { "Dans SimHub, ouvrez « Controls and Events » et cherchez « ValmeNiaPlugin » pour assigner « NextPage » et « PrevPage » aux boutons de votre volant.", "Go to 'Controls and Events' in SimHub. Search for 'ValmeNiaPlugin' to map 'NextPage' and 'PrevPage' to your wheel buttons.", "En SimHub, abra «Controls and Events» y busque «ValmeNiaPlugin» para asignar «NextPage» y «PrevPage» a los botones del volante.", "In SimHub apri «Controls and Events» e cerca «ValmeNiaPlugin» per assegnare «NextPage» e «PrevPage» ai pulsanti del volante.", "In SimHub „Controls and Events“ öffnen und nach „ValmeNiaPlugin“ suchen, um „NextPage“ und „PrevPage“ auf die Lenkradtasten zu legen." },
            ["Tip5T"] = new[] { "5. Pages :", "5. Manage Dashboards:", "5. Páginas:", "5. Pagine:", "5. Seiten:" },
            ["Tip5"] = new[] { "Cochez ou décochez les pages à afficher. Utilisez les flèches (◀ ▶) pour changer leur ordre de défilement.", "Use the checkboxes to enable/disable specific pages. Use the arrows (◀ ▶) to change their order in the cycle.", "Marque o desmarque las páginas a mostrar. Use las flechas (◀ ▶) para cambiar su orden.", "Seleziona o deseleziona le pagine da mostrare. Usa le frecce (◀ ▶) per cambiarne l'ordine.", "Seiten per Häkchen ein-/ausblenden. Mit den Pfeilen (◀ ▶) die Reihenfolge ändern." },
            ["Tip6T"] = new[] { "6. Effets :", "6. Display Effects:", "6. Efectos:", "6. Effetti:", "6. Effekte:" },
            ["Tip6"] = new[] { "Le spotter et la bande de drapeau se règlent dans la section dédiée ci-dessus et s'affichent sur toutes les pages.", "Tweak global overlays like the Spotter or Flag bar in the dedicated section above. These work on all active pages.", "El spotter y la barra de bandera se ajustan en la sección de arriba y se muestran en todas las páginas.", "Lo spotter e la barra bandiera si regolano nella sezione qui sopra e compaiono su tutte le pagine.", "Spotter und Flaggenbalken werden im Abschnitt oben eingestellt und erscheinen auf allen Seiten." },
            ["Tip7T"] = new[] { "7. Thème pilote :", "7. Driver Theme:", "7. Tema piloto:", "7. Tema pilota:", "7. Fahrer-Theme:" },
            ["Tip7"] = new[] { "Choisissez « THÈME PILOTE » pour afficher en fixe votre nom et votre numéro.", "Set themes to 'DRIVER THEME' to display your custom name and number static on the screen.", "Elija «TEMA PILOTO» para mostrar fijos su nombre y su número.", "Scegli «TEMA PILOTA» per mostrare fissi il tuo nome e il tuo numero.", "„FAHRER-THEME“ wählen, um Namen und Nummer dauerhaft anzuzeigen." },
            ["Tip8T"] = new[] { "8. Réinitialisation :", "8. Reset Button:", "8. Restablecer:", "8. Ripristino:", "8. Zurücksetzen:" },
            ["Tip8"] = new[] { "« Tout réinitialiser » revient aux réglages d'usine (ex. : VALMENIA, 44).", "Use 'Reset ALL Settings' if you want to revert to the factory configuration (e.g., VALMENIA, 44).", "«Restablecer todo» vuelve a los ajustes de fábrica (p. ej.: VALMENIA, 44).", "«Ripristina tutto» torna alle impostazioni di fabbrica (es.: VALMENIA, 44).", "„Alles zurücksetzen“ stellt die Werkseinstellungen wieder her (z. B. VALMENIA, 44)." },
            ["Tip9T"] = new[] { "9. Dépannage :", "9. Troubleshooting:", "9. Solución de problemas:", "9. Risoluzione problemi:", "9. Fehlerbehebung:" },
            ["Tip9"] = new[] { "Regardez l'aperçu en direct. S'il affiche « OFF » ou « IDLE MODE », l'écran est éteint ou sur un thème natif.", "Use the 'Live Preview'. If it shows 'OFF' or 'IDLE MODE', the display is showing a native theme or is turned off.", "Mire la vista previa. Si muestra «OFF» o «IDLE MODE», la pantalla está apagada o en un tema nativo.", "Guarda l'anteprima. Se mostra «OFF» o «IDLE MODE», lo schermo è spento o su un tema nativo.", "Live-Vorschau prüfen. Zeigt sie „OFF“ oder „IDLE MODE“, ist das Display aus oder auf einem nativen Theme." },
            ["StNotSet"] = new[] { "Non configuré", "Not set", "Sin configurar", "Non configurato", "Nicht gesetzt" },
            ["StWaiting"] = new[] { "En attente", "Waiting", "En espera", "In attesa", "Wartet" },
            ["StSyncing"] = new[] { "Synchronisation…", "Syncing mode...", "Sincronizando…", "Sincronizzazione…", "Synchronisiere…" },
            ["StConnected"] = new[] { "Connecté", "Connected", "Conectado", "Connesso", "Verbunden" },
            ["StUploadFailed"] = new[] { "Envoi échoué, nouvel essai ({0})", "Upload failed, retrying ({0})", "Envío fallido, reintentando ({0})", "Invio fallito, nuovo tentativo ({0})", "Senden fehlgeschlagen, neuer Versuch ({0})" },
            ["StSyncFailed"] = new[] { "Synchro échouée, nouvel essai ({0})", "Sync failed, retrying ({0})", "Sincronización fallida, reintentando ({0})", "Sincronizzazione fallita, nuovo tentativo ({0})", "Sync fehlgeschlagen, neuer Versuch ({0})" },
            ["StNoIp"] = new[] { "Aucune IP d'écran", "No display IP set", "Ninguna IP de pantalla", "Nessun IP schermo", "Keine Display-IP" },
            ["StNConnected"] = new[] { "{0}/{1} écrans connectés", "{0}/{1} displays connected", "{0}/{1} pantallas conectadas", "{0}/{1} schermi connessi", "{0}/{1} Displays verbunden" },
            ["RenderError"] = new[] { "Erreur d'affichage : {0}", "Render error: {0}", "Error de dibujo: {0}", "Errore di disegno: {0}", "Zeichenfehler: {0}" },
            ["ResetConfirm"] = new[] { "Voulez-vous vraiment remettre TOUS les réglages par défaut ?", "Are you sure you want to reset ALL settings to default?", "¿Seguro que quiere restablecer TODOS los ajustes?", "Vuoi davvero ripristinare TUTTE le impostazioni?", "Wirklich ALLE Einstellungen zurücksetzen?" },
            ["ResetTitle"] = new[] { "Réinitialisation", "Reset Settings", "Restablecer", "Ripristino", "Zurücksetzen" },
            ["MappingMsg"] = new[] { "Dans SimHub, ouvrez « Controls and Events » et cherchez « ValmeNiaPlugin » pour assigner vos boutons.", "Please go to 'Controls and Events' in SimHub and search for 'ValmeNiaPlugin' to assign your buttons.", "En SimHub, abra «Controls and Events» y busque «ValmeNiaPlugin» para asignar sus botones.", "In SimHub apri «Controls and Events» e cerca «ValmeNiaPlugin» per assegnare i pulsanti.", "In SimHub „Controls and Events“ öffnen und nach „ValmeNiaPlugin“ suchen, um die Tasten zuzuweisen." },
            ["MappingTitle"] = new[] { "Boutons", "Input Mapping", "Botones", "Pulsanti", "Tastenbelegung" },
            ["TabDash2"] = new[] { "Dashboard 2\"", "Dashboard 2\"", "Dashboard 2\"", "Dashboard 2\"", "Dashboard 2\"" },
            ["TabRacelogic"] = new[] { "Racelogic", "Racelogic", "Racelogic", "Racelogic", "Racelogic" },
            ["RlTitle"] = new[] { "Racelogic", "Racelogic", "Racelogic", "Racelogic", "Racelogic" },
            ["RlIntro"] = new[] { "Branchez votre Racelogic en USB, puis cliquez sur « Ajouter un Racelogic » : l'écran est ajouté à SimHub, réglé en paysage inversé avec le tactile activé, et associé à son port USB. Choisissez ensuite le dashboard à afficher.", "Plug your Racelogic in over USB, then click “Add a Racelogic”: the screen is added to SimHub, set to reversed landscape with touch enabled, and tied to its USB port. Then pick the dashboard to show.", "Conecte su Racelogic por USB y pulse «Añadir un Racelogic»: la pantalla se añade a SimHub, en horizontal invertido con el táctil activado, y se asocia a su puerto USB. Después elija el dashboard a mostrar.", "Collega il Racelogic via USB, poi clicca «Aggiungi un Racelogic»: lo schermo viene aggiunto a SimHub, in orizzontale invertito con il touch attivo, e associato alla sua porta USB. Poi scegli il dashboard da mostrare.", "Racelogic per USB anschließen und auf „Racelogic hinzufügen“ klicken: Das Display wird zu SimHub hinzugefügt, auf gedrehtes Querformat mit aktivem Touch eingestellt und seinem USB-Anschluss zugeordnet. Danach das anzuzeigende Dashboard wählen." },
            ["RlAdd"] = new[] { "Ajouter un Racelogic", "Add a Racelogic", "Añadir un Racelogic", "Aggiungi un Racelogic", "Racelogic hinzufügen" },
            ["RlRefresh"] = new[] { "Actualiser", "Refresh", "Actualizar", "Aggiorna", "Aktualisieren" },
            ["RlApply"] = new[] { "Appliquer les réglages Racelogic", "Apply Racelogic settings", "Aplicar ajustes Racelogic", "Applica impostazioni Racelogic", "Racelogic-Einstellungen anwenden" },
            ["RlDashboard"] = new[] { "Dashboard affiché :", "Dashboard shown:", "Dashboard mostrado:", "Dashboard mostrato:", "Angezeigtes Dashboard:" },
            ["RlScreenId"] = new[] { "Écran USB :", "USB screen:", "Pantalla USB:", "Schermo USB:", "USB-Display:" },
            ["RlDisconnected"] = new[] { "Non branché", "Not plugged in", "No conectado", "Non collegato", "Nicht angeschlossen" },
            ["RlConfigured"] = new[] { "Prêt", "Ready", "Listo", "Pronto", "Bereit" },
            ["RlNotConfigured"] = new[] { "Réglages Racelogic à appliquer", "Racelogic settings to apply", "Ajustes Racelogic por aplicar", "Impostazioni Racelogic da applicare", "Racelogic-Einstellungen anwenden" },
            ["RlEmpty"] = new[] { "Aucun écran dans SimHub pour l'instant. Branchez votre Racelogic puis cliquez sur « Ajouter un Racelogic ».", "No screen in SimHub yet. Plug in your Racelogic, then click “Add a Racelogic”.", "Todavía no hay ninguna pantalla en SimHub. Conecte su Racelogic y pulse «Añadir un Racelogic».", "Nessuno schermo in SimHub per ora. Collega il Racelogic e clicca «Aggiungi un Racelogic».", "Noch kein Display in SimHub. Racelogic anschließen und auf „Racelogic hinzufügen“ klicken." },
            ["RlUnavailable"] = new[] { "Cette version de SimHub ne permet pas la configuration automatique : utilisez l'onglet Devices de SimHub.", "This SimHub version does not allow automatic setup: use SimHub's Devices tab.", "Esta versión de SimHub no permite la configuración automática: use la pestaña Devices de SimHub.", "Questa versione di SimHub non consente la configurazione automatica: usa la scheda Devices di SimHub.", "Diese SimHub-Version erlaubt keine automatische Einrichtung: bitte den Devices-Reiter von SimHub verwenden." },
            ["RlAdding"] = new[] { "Ajout du Racelogic dans SimHub…", "Adding the Racelogic to SimHub…", "Añadiendo el Racelogic a SimHub…", "Aggiunta del Racelogic a SimHub…", "Racelogic wird zu SimHub hinzugefügt…" },
            ["RlAdded"] = new[] { "Racelogic ajouté et réglé : paysage inversé, tactile activé, associé à son port USB.", "Racelogic added and set up: reversed landscape, touch on, tied to its USB port.", "Racelogic añadido y configurado: horizontal invertido, táctil activado, asociado a su puerto USB.", "Racelogic aggiunto e configurato: orizzontale invertito, touch attivo, associato alla sua porta USB.", "Racelogic hinzugefügt und eingerichtet: gedrehtes Querformat, Touch an, dem USB-Anschluss zugeordnet." },
            ["RlAddedNoScreen"] = new[] { "Racelogic ajouté et réglé, mais aucun écran USB détecté. Branchez-le (pilote de l'écran installé), puis cliquez sur « Appliquer les réglages Racelogic ».", "Racelogic added and set up, but no USB screen was detected. Plug it in (screen driver installed), then click “Apply Racelogic settings”.", "Racelogic añadido y configurado, pero no se detectó ninguna pantalla USB. Conéctela (driver de la pantalla instalado) y pulse «Aplicar ajustes Racelogic».", "Racelogic aggiunto e configurato, ma nessuno schermo USB rilevato. Collegalo (driver dello schermo installato), poi clicca «Applica impostazioni Racelogic».", "Racelogic hinzugefügt und eingerichtet, aber kein USB-Display erkannt. Anschließen (Bildschirmtreiber installiert) und auf „Racelogic-Einstellungen anwenden“ klicken." },
            ["RlApplied"] = new[] { "Réglages Racelogic appliqués à « {0} ».", "Racelogic settings applied to “{0}”.", "Ajustes Racelogic aplicados a «{0}».", "Impostazioni Racelogic applicate a «{0}».", "Racelogic-Einstellungen auf „{0}“ angewendet." },
            ["RlAppliedNoScreen"] = new[] { "Rotation et tactile appliqués à « {0} ». Branchez l'écran puis recliquez pour l'associer à son port USB.", "Rotation and touch applied to “{0}”. Plug the screen in, then click again to tie it to its USB port.", "Rotación y táctil aplicados a «{0}». Conecte la pantalla y vuelva a pulsar para asociarla a su puerto USB.", "Rotazione e touch applicati a «{0}». Collega lo schermo e clicca di nuovo per associarlo alla sua porta USB.", "Drehung und Touch auf „{0}“ angewendet. Display anschließen und erneut klicken, um es dem USB-Anschluss zuzuordnen." },
            ["TabDash8"] = new[] { "Dashboard 8\"", "Dashboard 8\"", "Dashboard 8\"", "Dashboard 8\"", "Dashboard 8\"" },
            ["D8Title"] = new[] { "Écran Dashboard 8\"", "Dashboard 8\" display", "Pantalla Dashboard 8\"", "Schermo Dashboard 8\"", "Dashboard 8\" Display" },
            ["D8Intro"] = new[] { "Branchez votre Dashboard 8\" (écran 7,8\") en USB, puis cliquez sur « Ajouter un Dashboard 8\" » : l'écran est ajouté à SimHub en paysage, avec le tactile activé, et associé à son port USB. Choisissez ensuite le dashboard à afficher.", "Plug your Dashboard 8\" (7.8\" screen) in over USB, then click “Add a Dashboard 8\"”: the screen is added to SimHub in landscape with touch enabled, and tied to its USB port. Then pick the dashboard to show.", "Conecte su Dashboard 8\" (pantalla 7,8\") por USB y pulse «Añadir un Dashboard 8\"»: la pantalla se añade a SimHub en horizontal con el táctil activado y se asocia a su puerto USB. Después elija el dashboard a mostrar.", "Collega il Dashboard 8\" (schermo 7,8\") via USB, poi clicca «Aggiungi un Dashboard 8\"»: lo schermo viene aggiunto a SimHub in orizzontale con il touch attivo e associato alla sua porta USB. Poi scegli il dashboard da mostrare.", "Dashboard 8\" (7,8\"-Display) per USB anschließen und auf „Dashboard 8\" hinzufügen“ klicken: Das Display wird im Querformat mit aktivem Touch zu SimHub hinzugefügt und seinem USB-Anschluss zugeordnet. Danach das anzuzeigende Dashboard wählen." },
            ["D8Add"] = new[] { "Ajouter un Dashboard 8\"", "Add a Dashboard 8\"", "Añadir un Dashboard 8\"", "Aggiungi un Dashboard 8\"", "Dashboard 8\" hinzufügen" },
            ["D8Apply"] = new[] { "Appliquer les réglages Dashboard 8\"", "Apply Dashboard 8\" settings", "Aplicar ajustes Dashboard 8\"", "Applica impostazioni Dashboard 8\"", "Dashboard 8\"-Einstellungen anwenden" },
            ["D8Configured"] = new[] { "Prêt", "Ready", "Listo", "Pronto", "Bereit" },
            ["D8NotConfigured"] = new[] { "Réglages Dashboard 8\" à appliquer", "Dashboard 8\" settings to apply", "Ajustes Dashboard 8\" por aplicar", "Impostazioni Dashboard 8\" da applicare", "Dashboard 8\"-Einstellungen anwenden" },
            ["D8Empty"] = new[] { "Aucun Dashboard 8\" dans SimHub pour l'instant. Branchez-le puis cliquez sur « Ajouter un Dashboard 8\" ».", "No Dashboard 8\" in SimHub yet. Plug it in, then click “Add a Dashboard 8\"”.", "Todavía no hay ningún Dashboard 8\" en SimHub. Conéctelo y pulse «Añadir un Dashboard 8\"».", "Nessun Dashboard 8\" in SimHub per ora. Collegalo e clicca «Aggiungi un Dashboard 8\"».", "Noch kein Dashboard 8\" in SimHub. Anschließen und auf „Dashboard 8\" hinzufügen“ klicken." },
            ["D8Adding"] = new[] { "Ajout du Dashboard 8\" dans SimHub…", "Adding the Dashboard 8\" to SimHub…", "Añadiendo el Dashboard 8\" a SimHub…", "Aggiunta del Dashboard 8\" a SimHub…", "Dashboard 8\" wird zu SimHub hinzugefügt…" },
            ["D8Added"] = new[] { "Dashboard 8\" ajouté et réglé : paysage, tactile activé, associé à son port USB.", "Dashboard 8\" added and set up: landscape, touch on, tied to its USB port.", "Dashboard 8\" añadido y configurado: horizontal, táctil activado, asociado a su puerto USB.", "Dashboard 8\" aggiunto e configurato: orizzontale, touch attivo, associato alla sua porta USB.", "Dashboard 8\" hinzugefügt und eingerichtet: Querformat, Touch an, dem USB-Anschluss zugeordnet." },
            ["D8AddedNoScreen"] = new[] { "Dashboard 8\" ajouté et réglé, mais aucun écran USB détecté. Branchez-le (pilote de l'écran installé), puis cliquez sur « Appliquer les réglages Dashboard 8\" ».", "Dashboard 8\" added and set up, but no USB screen was detected. Plug it in (screen driver installed), then click “Apply Dashboard 8\" settings”.", "Dashboard 8\" añadido y configurado, pero no se detectó ninguna pantalla USB. Conéctela (driver de la pantalla instalado) y pulse «Aplicar ajustes Dashboard 8\"».", "Dashboard 8\" aggiunto e configurato, ma nessuno schermo USB rilevato. Collegalo (driver dello schermo installato), poi clicca «Applica impostazioni Dashboard 8\"».", "Dashboard 8\" hinzugefügt und eingerichtet, aber kein USB-Display erkannt. Anschließen (Bildschirmtreiber installiert) und auf „Dashboard 8\"-Einstellungen anwenden“ klicken." },
            ["D8Applied"] = new[] { "Réglages Dashboard 8\" appliqués à « {0} ».", "Dashboard 8\" settings applied to “{0}”.", "Ajustes Dashboard 8\" aplicados a «{0}».", "Impostazioni Dashboard 8\" applicate a «{0}».", "Dashboard 8\"-Einstellungen auf „{0}“ angewendet." },
            ["D8AppliedNoScreen"] = new[] { "Paysage et tactile appliqués à « {0} ». Branchez l'écran puis recliquez pour l'associer à son port USB.", "Landscape and touch applied to “{0}”. Plug the screen in, then click again to tie it to its USB port.", "Horizontal y táctil aplicados a «{0}». Conecte la pantalla y vuelva a pulsar para asociarla a su puerto USB.", "Orizzontale e touch applicati a «{0}». Collega lo schermo e clicca di nuovo per associarlo alla sua porta USB.", "Querformat und Touch auf „{0}“ angewendet. Display anschließen und erneut klicken, um es dem USB-Anschluss zuzuordnen." },
            ["VcFoundDash8"] = new[] { "L'écran branché est un Dashboard 8\" : il a été réglé comme tel et apparaît dans l'onglet Dashboard 8\".", "The screen plugged in is a Dashboard 8\": it was set up as such and shows in the Dashboard 8\" tab.", "La pantalla conectada es un Dashboard 8\": se configuró como tal y aparece en la pestaña Dashboard 8\".", "Lo schermo collegato è un Dashboard 8\": è stato configurato come tale e compare nella scheda Dashboard 8\".", "Das angeschlossene Display ist ein Dashboard 8\": Es wurde entsprechend eingerichtet und erscheint im Reiter Dashboard 8\"." },
            ["VcFoundRacelogic"] = new[] { "L'écran branché est un Racelogic 4\" : il a été réglé comme tel et apparaît dans l'onglet Racelogic.", "The screen plugged in is a Racelogic 4\": it was set up as such and shows in the Racelogic tab.", "La pantalla conectada es un Racelogic 4\": se configuró como tal y aparece en la pestaña Racelogic.", "Lo schermo collegato è un Racelogic 4\": è stato configurato come tale e compare nella scheda Racelogic.", "Das angeschlossene Display ist ein Racelogic 4\": Es wurde entsprechend eingerichtet und erscheint im Reiter Racelogic." },
            ["RlDriverHint"] = new[] { "Écran non détecté ? Installez le pilote de l'écran depuis l'onglet Devices de SimHub. Les dashboards ajoutés dans SimHub apparaissent automatiquement dans la liste.", "Screen not detected? Install the screen driver from SimHub's Devices tab. Dashboards added to SimHub show up in the list automatically.", "¿Pantalla no detectada? Instale el driver de la pantalla desde la pestaña Devices de SimHub. Los dashboards añadidos a SimHub aparecen solos en la lista.", "Schermo non rilevato? Installa il driver dello schermo dalla scheda Devices di SimHub. I dashboard aggiunti a SimHub compaiono da soli nella lista.", "Display nicht erkannt? Bildschirmtreiber im Devices-Reiter von SimHub installieren. In SimHub hinzugefügte Dashboards erscheinen automatisch in der Liste." },
            ["DnrTitle"] = new[] { "DNR Chrono Dashboard", "DNR Chrono Dashboard", "DNR Chrono Dashboard", "DNR Chrono Dashboard", "DNR Chrono Dashboard" },
            ["DnrCredit"] = new[] { "par DNR Dorian Nash Motorsport", "by DNR Dorian Nash Motorsport", "de DNR Dorian Nash Motorsport", "di DNR Dorian Nash Motorsport", "von DNR Dorian Nash Motorsport" },
            ["DnrIntro"] = new[] { "Réglages du dashboard « DNR Chrono Dashboard ValmeNia » (fourni avec l'autorisation de DNR Dorian Nash Motorsport). Ils s'appliquent en direct, sans le plugin DNR.", "Settings of the \"DNR Chrono Dashboard ValmeNia\" dashboard (provided with the permission of DNR Dorian Nash Motorsport). They apply live, without the DNR plugin.", "Ajustes del dashboard «DNR Chrono Dashboard ValmeNia» (incluido con permiso de DNR Dorian Nash Motorsport). Se aplican en directo, sin el plugin DNR.", "Impostazioni del dashboard «DNR Chrono Dashboard ValmeNia» (fornito con l'autorizzazione di DNR Dorian Nash Motorsport). Si applicano in diretta, senza il plugin DNR.", "Einstellungen des Dashboards „DNR Chrono Dashboard ValmeNia“ (mit Genehmigung von DNR Dorian Nash Motorsport enthalten). Sie wirken sofort, ohne das DNR-Plugin." },
            ["DnrTheme"] = new[] { "Thème :", "Theme:", "Tema:", "Tema:", "Design:" },
            ["DnrDark"] = new[] { "Sombre", "Dark", "Oscuro", "Scuro", "Dunkel" },
            ["DnrLight"] = new[] { "Clair", "Light", "Claro", "Chiaro", "Hell" },
            ["DnrTop"] = new[] { "Position haut (px) :", "Top position (px):", "Posición superior (px):", "Posizione alto (px):", "Position oben (px):" },
            ["DnrLeft"] = new[] { "Position gauche (px) :", "Left position (px):", "Posición izquierda (px):", "Posizione sinistra (px):", "Position links (px):" },
            ["DnrScale"] = new[] { "Échelle :", "Scale:", "Escala:", "Scala:", "Skalierung:" },
            ["DnrResetPos"] = new[] { "Position Racelogic par défaut", "Default Racelogic position", "Posición Racelogic por defecto", "Posizione Racelogic predefinita", "Racelogic-Standardposition" },
            ["DnrDriverName"] = new[] { "Nom du pilote :", "Driver name:", "Nombre del piloto:", "Nome pilota:", "Fahrername:" },
            ["DnrDriverNumber"] = new[] { "Numéro :", "Number:", "Número:", "Numero:", "Nummer:" },
            ["DnrDriverFlag"] = new[] { "Pays (drapeau) :", "Country (flag):", "País (bandera):", "Paese (bandiera):", "Land (Flagge):" },
            ["DnrShow"] = new[] { "Afficher", "Show", "Mostrar", "Mostra", "Anzeigen" },
            ["DnrDeltaDigits"] = new[] { "Décimales du delta :", "Delta decimals:", "Decimales del delta:", "Decimali delta:", "Delta-Nachkommastellen:" },
            ["DnrAnimated"] = new[] { "Animations", "Animations", "Animaciones", "Animazioni", "Animationen" },
            ["DnrSecDashboard"] = new[] { "Dashboard", "Dashboard", "Dashboard", "Dashboard", "Dashboard" },
            ["DnrStatusOk"] = new[] { "Installé dans SimHub", "Installed in SimHub", "Instalado en SimHub", "Installato in SimHub", "In SimHub installiert" },
            ["DnrStatusMissing"] = new[] { "Non installé", "Not installed", "No instalado", "Non installato", "Nicht installiert" },
            ["DnrStatusHint"] = new[] { "Installé et mis à jour automatiquement avec le plugin. Sélectionnez-le dans « Dashboard affiché » ci-dessus, puis cliquez sur le bouton vert.", "Installed and updated automatically with the plugin. Select it in \"Dashboard shown\" above, then click the green button.", "Se instala y actualiza automáticamente con el plugin. Selecciónelo en «Dashboard mostrado» arriba y pulse el botón verde.", "Installato e aggiornato automaticamente con il plugin. Selezionalo in «Dashboard mostrato» qui sopra, poi clicca il pulsante verde.", "Wird mit dem Plugin automatisch installiert und aktualisiert. Oben unter „Angezeigtes Dashboard“ auswählen und auf die grüne Schaltfläche klicken." },
            ["DnrPreview"] = new[] { "Aperçu en direct", "Live preview", "Vista previa en directo", "Anteprima dal vivo", "Live-Vorschau" },
            ["DnrPreviewHint"] = new[] { "Les deux barres reproduisent les LEDs du dashboard. Roulez un tour complet pour créer la référence.", "The two bars mirror the dashboard LEDs. Drive one full lap to build the reference.", "Las dos barras reproducen los LEDs del dashboard. Dé una vuelta completa para crear la referencia.", "Le due barre riproducono i LED del dashboard. Fai un giro completo per creare il riferimento.", "Die zwei Balken zeigen die Dashboard-LEDs. Eine volle Runde fahren, um die Referenz zu erstellen." },
            ["DnrNoReference"] = new[] { "pas encore de référence", "no reference yet", "aún sin referencia", "nessun riferimento", "noch keine Referenz" },
            ["DnrEstLap"] = new[] { "TOUR ESTIMÉ", "EST. LAP", "VUELTA EST.", "GIRO STIMATO", "GESCH. RUNDE" },
            ["DnrSecPosition"] = new[] { "Position sur l'écran Racelogic", "Position on the Racelogic screen", "Posición en la pantalla Racelogic", "Posizione sullo schermo Racelogic", "Position auf dem Racelogic-Display" },
            ["DnrScreensHint"] = new[] { "Pages affichées quand on fait défiler le dashboard. Energy : Le Mans Ultimate uniquement ; Pit View : iRacing uniquement.", "Pages shown when cycling through the dashboard. Energy: Le Mans Ultimate only; Pit View: iRacing only.", "Páginas mostradas al recorrer el dashboard. Energy: solo Le Mans Ultimate; Pit View: solo iRacing.", "Pagine mostrate scorrendo il dashboard. Energy: solo Le Mans Ultimate; Pit View: solo iRacing.", "Seiten beim Durchblättern des Dashboards. Energy: nur Le Mans Ultimate; Pit View: nur iRacing." },
            ["LegacyDll"] = new[] { "Une ancienne version du plugin (SmallTV.SimHubPlugin.dll) est encore présente dans le dossier de SimHub. Fermez SimHub, supprimez ce fichier, puis relancez SimHub.", "An old version of the plugin (SmallTV.SimHubPlugin.dll) is still in the SimHub folder. Close SimHub, delete that file, then start SimHub again.", "Una versión antigua del plugin (SmallTV.SimHubPlugin.dll) sigue en la carpeta de SimHub. Cierre SimHub, elimine ese archivo y vuelva a abrir SimHub.", "Una vecchia versione del plugin (SmallTV.SimHubPlugin.dll) è ancora nella cartella di SimHub. Chiudi SimHub, elimina quel file e riapri SimHub.", "Eine alte Version des Plugins (SmallTV.SimHubPlugin.dll) liegt noch im SimHub-Ordner. SimHub schließen, diese Datei löschen und SimHub neu starten." },
            ["TabHome"] = new[] { "Accueil", "Home", "Inicio", "Home", "Start" },
            ["HomeSubtitle"] = new[] { "Le plugin SimHub de vos écrans ValmeNia.example", "The SimHub plugin for your ValmeNia.example screens", "El plugin SimHub de sus pantallas ValmeNia.example", "Il plugin SimHub dei tuoi schermi ValmeNia.example", "Das SimHub-Plugin für Ihre ValmeNia.example-Displays" },
            ["HomeWelcome"] = new[] { "Choisissez votre écran ci-dessous : chaque onglet vous guide pas à pas, de la connexion au réglage du dashboard.", "Pick your screen below: each tab guides you step by step, from connecting it to setting up the dashboard.", "Elija su pantalla abajo: cada pestaña le guía paso a paso, de la conexión al ajuste del dashboard.", "Scegli il tuo schermo qui sotto: ogni scheda ti guida passo passo, dal collegamento alla regolazione del dashboard.", "Wählen Sie unten Ihr Display: Jeder Reiter führt Sie Schritt für Schritt vom Anschluss bis zur Dashboard-Einstellung." },
            ["HomeProducts"] = new[] { "Vos écrans", "Your screens", "Sus pantallas", "I tuoi schermi", "Ihre Displays" },
            ["HomeDash2Desc"] = new[] { "Mini écran Wi-Fi : chrono, delta, pneus, carburant, drapeaux… jusqu'à 10 écrans.", "Mini Wi-Fi screen: lap times, delta, tyres, fuel, flags… up to 10 screens.", "Mini pantalla Wi-Fi: tiempos, delta, neumáticos, combustible, banderas… hasta 10 pantallas.", "Mini schermo Wi-Fi: tempi, delta, gomme, carburante, bandiere… fino a 10 schermi.", "Mini-WLAN-Display: Rundenzeiten, Delta, Reifen, Kraftstoff, Flaggen … bis zu 10 Displays." },
            ["HomeRacelogicDesc"] = new[] { "Chrono USB avec le dashboard DNR Chrono, LEDs delta et tactile.", "USB lap timer with the DNR Chrono dashboard, delta LEDs and touch.", "Crono USB con el dashboard DNR Chrono, LEDs delta y táctil.", "Crono USB con il dashboard DNR Chrono, LED delta e touch.", "USB-Laptimer mit DNR-Chrono-Dashboard, Delta-LEDs und Touch." },
            ["HomeDash8Desc"] = new[] { "Grand écran 8\" USB : DNR Endurance Wide, Lovely ou tout autre dashboard.", "Large 8\" USB screen: DNR Endurance Wide, Lovely or any other dashboard.", "Gran pantalla USB de 8\": DNR Endurance Wide, Lovely u otro dashboard.", "Grande schermo USB da 8\": DNR Endurance Wide, Lovely o altro dashboard.", "Großes 8\"-USB-Display: DNR Endurance Wide, Lovely oder ein anderes Dashboard." },
            ["HomeConfigure"] = new[] { "Configurer", "Set up", "Configurar", "Configura", "Einrichten" },
            ["HomeTutorial"] = new[] { "Tutoriel", "Tutorial", "Tutorial", "Tutorial", "Anleitung" },
            ["HomeDashboards"] = new[] { "Dashboards inclus", "Bundled dashboards", "Dashboards incluidos", "Dashboard inclusi", "Mitgelieferte Dashboards" },
            ["HomeDashboardsHint"] = new[] { "Installés et mis à jour automatiquement avec le plugin, avec l'autorisation de DNR Dorian Nash Motorsport.", "Installed and updated automatically with the plugin, with the permission of DNR Dorian Nash Motorsport.", "Se instalan y actualizan automáticamente con el plugin, con permiso de DNR Dorian Nash Motorsport.", "Installati e aggiornati automaticamente con il plugin, con l'autorizzazione di DNR Dorian Nash Motorsport.", "Mit dem Plugin automatisch installiert und aktualisiert, mit Genehmigung von DNR Dorian Nash Motorsport." },
            ["HomeForRacelogic"] = new[] { "pour Racelogic", "for Racelogic", "para Racelogic", "per Racelogic", "für Racelogic" },
            ["HomeForDash8"] = new[] { "pour Dashboard 8\"", "for Dashboard 8\"", "para Dashboard 8\"", "per Dashboard 8\"", "für Dashboard 8\"" },
            ["HomeShop"] = new[] { "Boutique ValmeNia.example", "ValmeNia.example shop", "Tienda ValmeNia.example", "Negozio ValmeNia.example", "ValmeNia.example-Shop" },
            ["HomeTutorials"] = new[] { "Tutoriels et ressources", "Tutorials and resources", "Tutoriales y recursos", "Tutorial e risorse", "Anleitungen und Ressourcen" },
            ["HomeReinstall"] = new[] { "Réinstaller les dashboards", "Reinstall the dashboards", "Reinstalar los dashboards", "Reinstalla i dashboard", "Dashboards neu installieren" },
            ["HomeNoScreen"] = new[] { "Aucun écran détecté", "No screen detected", "Ninguna pantalla detectada", "Nessuno schermo rilevato", "Kein Display erkannt" },
            ["HomeScreens"] = new[] { "{0} écran(s) détecté(s)", "{0} screen(s) detected", "{0} pantalla(s) detectada(s)", "{0} schermo/i rilevato/i", "{0} Display(s) erkannt" },
            ["EnTitle"] = new[] { "DNR Endurance Dashboard Wide", "DNR Endurance Dashboard Wide", "DNR Endurance Dashboard Wide", "DNR Endurance Dashboard Wide", "DNR Endurance Dashboard Wide" },
            ["EnIntro"] = new[] { "Réglages du dashboard « DNR Endurance Dashboard Wide ValmeNia » (fourni avec l'autorisation de DNR Dorian Nash Motorsport). Ils s'appliquent en direct, sans le plugin DNR.", "Settings of the \"DNR Endurance Dashboard Wide ValmeNia\" dashboard (provided with the permission of DNR Dorian Nash Motorsport). They apply live, without the DNR plugin.", "Ajustes del dashboard «DNR Endurance Dashboard Wide ValmeNia» (incluido con permiso de DNR Dorian Nash Motorsport). Se aplican en directo, sin el plugin DNR.", "Impostazioni del dashboard «DNR Endurance Dashboard Wide ValmeNia» (fornito con l'autorizzazione di DNR Dorian Nash Motorsport). Si applicano in diretta, senza il plugin DNR.", "Einstellungen des Dashboards „DNR Endurance Dashboard Wide ValmeNia“ (mit Genehmigung von DNR Dorian Nash Motorsport enthalten). Sie wirken sofort, ohne das DNR-Plugin." },
            ["EnInstalled"] = new[] { "Dashboard « DNR Endurance Dashboard Wide ValmeNia » installé.", "\"DNR Endurance Dashboard Wide ValmeNia\" dashboard installed.", "Dashboard «DNR Endurance Dashboard Wide ValmeNia» instalado.", "Dashboard «DNR Endurance Dashboard Wide ValmeNia» installato.", "Dashboard „DNR Endurance Dashboard Wide ValmeNia“ installiert." },
            ["EnTrueDark"] = new[] { "Couleurs du mode sombre (True Dark Mode)", "Dark mode colours (True Dark Mode)", "Colores del modo oscuro (True Dark Mode)", "Colori della modalità scura (True Dark Mode)", "Dunkelmodus-Farben (True Dark Mode)" },
            ["EnGauge"] = new[] { "Jauges autour du rapport :", "Gauges around the gear:", "Indicadores junto a la marcha:", "Indicatori attorno alla marcia:", "Anzeigen um den Gang:" },
            ["GaugeRevs"] = new[] { "Régime moteur", "Engine revs", "Régimen del motor", "Giri motore", "Drehzahl" },
            ["GaugeFuel"] = new[] { "Carburant / énergie", "Fuel / energy", "Combustible / energía", "Carburante / energia", "Kraftstoff / Energie" },
            ["GaugeEnergy"] = new[] { "Énergie / hybride", "Energy / hybrid", "Energía / híbrido", "Energia / ibrido", "Energie / Hybrid" },
            ["EnZoneC"] = new[] { "Zone en haut à droite :", "Top right zone:", "Zona arriba a la derecha:", "Zona in alto a destra:", "Bereich oben rechts:" },
            ["ZoneCLaps"] = new[] { "Heure", "Time", "Hora", "Ora", "Uhrzeit" },
            ["ZoneCFuel"] = new[] { "Carburant", "Fuel", "Combustible", "Carburante", "Kraftstoff" },
            ["ZoneCOpp"] = new[] { "Adversaires devant / derrière", "Opponents ahead / behind", "Rivales delante / detrás", "Avversari davanti / dietro", "Gegner vorne / hinten" },
            ["EnFlags"] = new[] { "Alertes drapeaux :", "Flag alerts:", "Alertas de banderas:", "Avvisi bandiere:", "Flaggen-Hinweise:" },
            ["FlagsOff"] = new[] { "Désactivées", "Off", "Desactivadas", "Disattivati", "Aus" },
            ["FlagsSmall"] = new[] { "Compactes", "Compact", "Compactas", "Compatti", "Kompakt" },
            ["FlagsExtended"] = new[] { "Étendues", "Extended", "Ampliadas", "Estesi", "Erweitert" },
            ["FlagsFull"] = new[] { "Plein écran", "Full screen", "Pantalla completa", "Schermo intero", "Vollbild" },
            ["EnSwapSpeed"] = new[] { "Inverser vitesse et rapport", "Swap speed and gear", "Intercambiar velocidad y marcha", "Inverti velocità e marcia", "Geschwindigkeit und Gang tauschen" },
            ["EnSecZones"] = new[] { "Zones d'affichage (ADZ)", "Display zones (ADZ)", "Zonas de visualización (ADZ)", "Zone di visualizzazione (ADZ)", "Anzeigebereiche (ADZ)" },
            ["EnLeftZone"] = new[] { "Zone gauche : écran affiché", "Left zone: screen shown", "Zona izquierda: pantalla mostrada", "Zona sinistra: schermata mostrata", "Linker Bereich: angezeigte Seite" },
            ["EnRightZone"] = new[] { "Zone droite : écran affiché", "Right zone: screen shown", "Zona derecha: pantalla mostrada", "Zona destra: schermata mostrata", "Rechter Bereich: angezeigte Seite" },
            ["EnZonesHint"] = new[] { "Les pastilles allumées sont les écrans proposés quand vous faites défiler chaque zone. Virtual Energy : Le Mans Ultimate ; Pit View : iRacing ; Track Rivals : service en ligne DNR.", "Lit chips are the screens offered when you cycle each zone. Virtual Energy: Le Mans Ultimate; Pit View: iRacing; Track Rivals: DNR online service.", "Las pastillas encendidas son las pantallas propuestas al recorrer cada zona. Virtual Energy: Le Mans Ultimate; Pit View: iRacing; Track Rivals: servicio en línea DNR.", "Le pillole accese sono le schermate proposte scorrendo ogni zona. Virtual Energy: Le Mans Ultimate; Pit View: iRacing; Track Rivals: servizio online DNR.", "Aktive Chips sind die Seiten, die beim Durchblättern jedes Bereichs erscheinen. Virtual Energy: Le Mans Ultimate; Pit View: iRacing; Track Rivals: DNR-Onlinedienst." },
            ["EnSecDelta"] = new[] { "Delta, écarts et noms", "Delta, gaps and names", "Delta, diferencias y nombres", "Delta, distacchi e nomi", "Delta, Abstände und Namen" },
            ["EnSecAids"] = new[] { "Aides au pilotage", "Driving aids", "Ayudas al pilotaje", "Aiuti alla guida", "Fahrhilfen" },
            ["EnSpotter"] = new[] { "Animations spotter près des jauges", "Spotter animations beside the gauges", "Animaciones del spotter junto a los indicadores", "Animazioni spotter accanto agli indicatori", "Spotter-Animationen neben den Anzeigen" },
            ["EnSideGears"] = new[] { "Rapports précédent / suivant", "Previous / next gear", "Marcha anterior / siguiente", "Marcia precedente / successiva", "Vorheriger / nächster Gang" },
            ["EnGearRedline"] = new[] { "Rapport en rouge au régime max", "Gear turns red at the limiter", "Marcha en rojo al corte", "Marcia rossa al limitatore", "Gang rot am Begrenzer" },
            ["EnRedline"] = new[] { "Clignotement au régime max", "Flash at the limiter", "Parpadeo al corte", "Lampeggio al limitatore", "Blinken am Begrenzer" },
            ["EnDynamicMap"] = new[] { "Carte du circuit dynamique", "Dynamic track map", "Mapa del circuito dinámico", "Mappa circuito dinamica", "Dynamische Streckenkarte" },
            ["EnBrakeIndicator"] = new[] { "Témoin de freinage fort", "Hard braking indicator", "Testigo de frenada fuerte", "Spia frenata forte", "Anzeige für starkes Bremsen" },
            ["EnBrakeThreshold"] = new[] { "Seuil (%) :", "Threshold (%):", "Umbral (%):", "Soglia (%):", "Schwelle (%):" },
            ["EnFuelTarget"] = new[] { "Objectif de consommation (historique des tours)", "Fuel target (lap history)", "Objetivo de consumo (historial de vueltas)", "Obiettivo consumo (storico giri)", "Verbrauchsziel (Rundenhistorie)" },
            ["EnFuelTargetValue"] = new[] { "Litres / tour :", "Litres / lap:", "Litros / vuelta:", "Litri / giro:", "Liter / Runde:" },
            ["DnrSecIdle"] = new[] { "Écran de veille et pilote", "Idle screen and driver", "Pantalla de espera y piloto", "Schermata di attesa e pilota", "Wartebildschirm und Fahrer" },
            ["IdleBackground"] = new[] { "Fond :", "Background:", "Fondo:", "Sfondo:", "Hintergrund:" },
            ["IdleStyle0"] = new[] { "Noir uni", "Plain black", "Negro liso", "Nero uniforme", "Einfarbig schwarz" },
            ["IdleStyle1"] = new[] { "Dégradé", "Gradient", "Degradado", "Sfumatura", "Farbverlauf" },
            ["IdleStyle2"] = new[] { "Dégradé + lignes", "Gradient + lines", "Degradado + líneas", "Sfumatura + linee", "Verlauf + Linien" },
            ["IdleStyle3"] = new[] { "Dégradé + bulles", "Gradient + bubbles", "Degradado + burbujas", "Sfumatura + bolle", "Verlauf + Blasen" },
            ["IdleStyle4"] = new[] { "Dégradé + courbes", "Gradient + curves", "Degradado + curvas", "Sfumatura + curve", "Verlauf + Kurven" },
            ["IdleGradient"] = new[] { "Direction du dégradé :", "Gradient direction:", "Dirección del degradado:", "Direzione della sfumatura:", "Verlaufsrichtung:" },
            ["GradVertical"] = new[] { "Verticale", "Vertical", "Vertical", "Verticale", "Vertikal" },
            ["GradHorizontal"] = new[] { "Horizontale", "Horizontal", "Horizontal", "Orizzontale", "Horizontal" },
            ["GradDiagonal"] = new[] { "Diagonale", "Diagonal", "Diagonal", "Diagonale", "Diagonal" },
            ["IdleColours"] = new[] { "Nombre de couleurs :", "Number of colours:", "Número de colores:", "Numero di colori:", "Anzahl Farben:" },
            ["IdleColour1"] = new[] { "Couleur 1 :", "Colour 1:", "Color 1:", "Colore 1:", "Farbe 1:" },
            ["IdleColour2"] = new[] { "Couleur 2 :", "Colour 2:", "Color 2:", "Colore 2:", "Farbe 2:" },
            ["IdleColour3"] = new[] { "Couleur 3 :", "Colour 3:", "Color 3:", "Colore 3:", "Farbe 3:" },
            ["IdleNameColour"] = new[] { "Couleur du nom :", "Name colour:", "Color del nombre:", "Colore del nome:", "Farbe des Namens:" },
            ["IdleNumberColour"] = new[] { "Couleur du numéro :", "Number colour:", "Color del número:", "Colore del numero:", "Farbe der Nummer:" },
            ["IdlePreview"] = new[] { "Aperçu de l'écran de veille", "Idle screen preview", "Vista previa de la pantalla de espera", "Anteprima schermata di attesa", "Vorschau Wartebildschirm" },
            ["IdleHint"] = new[] { "Affiché hors session quand l'écran de veille « Nom et numéro du pilote » est choisi.", "Shown outside sessions when the \"Driver name and number\" idle screen is selected.", "Se muestra fuera de sesión si se elige la pantalla de espera «Nombre y número del piloto».", "Mostrato fuori sessione se è scelta la schermata di attesa «Nome e numero pilota».", "Außerhalb der Session sichtbar, wenn der Wartebildschirm „Fahrername und -nummer“ gewählt ist." },
            ["ColAgr"] = new[] { "Orange ValmeNia", "ValmeNia orange", "Naranja ValmeNia", "Arancione ValmeNia", "ValmeNia-Orange" },
            ["ColDarkRed"] = new[] { "Rouge foncé", "Dark red", "Rojo oscuro", "Rosso scuro", "Dunkelrot" },
            ["ColGreen"] = new[] { "Vert", "Green", "Verde", "Verde", "Grün" },
            ["ColBlue"] = new[] { "Bleu ciel", "Sky blue", "Azul cielo", "Azzurro", "Himmelblau" },
            ["ColRoyal"] = new[] { "Bleu roi", "Royal blue", "Azul real", "Blu reale", "Königsblau" },
            ["ColGrey"] = new[] { "Gris", "Grey", "Gris", "Grigio", "Grau" },
            ["ColBlack"] = new[] { "Noir", "Black", "Negro", "Nero", "Schwarz" },
            ["ScreenValmeNia"] = new[] { "Écran ValmeNia", "ValmeNia screen", "Pantalla ValmeNia", "Schermo ValmeNia", "ValmeNia-Display" },
            ["SecConnection"] = new[] { "Écrans et connexion Wi-Fi", "Screens and Wi-Fi connection", "Pantallas y conexión Wi-Fi", "Schermi e connessione Wi-Fi", "Displays und WLAN-Verbindung" },
            ["SecThemes"] = new[] { "Thèmes", "Themes", "Temas", "Temi", "Designs" },
            ["SecScreens"] = new[] { "Écrans branchés", "Connected screens", "Pantallas conectadas", "Schermi collegati", "Angeschlossene Displays" },
            ["DnrSecDisplay"] = new[] { "Affichage", "Display", "Visualización", "Visualizzazione", "Anzeige" },
            ["DnrSecDriver"] = new[] { "Pilote", "Driver", "Piloto", "Pilota", "Fahrer" },
            ["DnrSecDelta"] = new[] { "Delta et LEDs", "Delta and LEDs", "Delta y LEDs", "Delta e LED", "Delta und LEDs" },
            ["DnrSecScreens"] = new[] { "Écrans actifs", "Active screens", "Pantallas activas", "Schermate attive", "Aktive Seiten" },
            ["DnrLeds"] = new[] { "LEDs Delta V (Dual LEDs)", "Delta V LEDs (Dual LEDs)", "LEDs Delta V (Dual LEDs)", "LED Delta V (Dual LEDs)", "Delta-V-LEDs (Dual LEDs)" },
            ["DnrLedsThreshold"] = new[] { "Seuil LED droite (km/h) :", "Right LED threshold (km/h):", "Umbral LED derecho (km/h):", "Soglia LED destro (km/h):", "Schwelle rechte LED (km/h):" },
            ["DnrLedsHint"] = new[] { "Vert = plus rapide que la référence, rouge = plus lent. LED gauche : dès le moindre écart ; LED droite : au-delà du seuil. Le temps delta passe aussi en vert (avance) ou rouge (retard). Il faut un premier tour complet pour avoir une référence.", "Green = faster than the reference, red = slower. Left LED: any difference; right LED: beyond the threshold. The delta time also turns green (ahead) or red (behind). A first full lap is needed to get a reference.", "Verde = más rápido que la referencia, rojo = más lento. LED izquierdo: cualquier diferencia; LED derecho: por encima del umbral. El delta también se pone verde (adelanto) o rojo (retraso). Hace falta una primera vuelta completa como referencia.", "Verde = più veloce del riferimento, rosso = più lento. LED sinistro: qualsiasi differenza; LED destro: oltre la soglia. Anche il delta diventa verde (vantaggio) o rosso (ritardo). Serve un primo giro completo come riferimento.", "Grün = schneller als die Referenz, rot = langsamer. Linke LED: jede Abweichung; rechte LED: über der Schwelle. Auch die Delta-Zeit wird grün (voraus) oder rot (zurück). Für eine Referenz ist eine erste volle Runde nötig." },
            ["DnrDeltaRef"] = new[] { "Référence du delta :", "Delta reference:", "Referencia del delta:", "Riferimento delta:", "Delta-Referenz:" },
            ["DnrDeltaVRef"] = new[] { "Référence du delta V :", "Delta V reference:", "Referencia del delta V:", "Riferimento delta V:", "Delta-V-Referenz:" },
            ["RefLast"] = new[] { "Dernier tour", "Last lap", "Última vuelta", "Ultimo giro", "Letzte Runde" },
            ["RefBest"] = new[] { "Meilleur tour (session)", "Best lap (session)", "Mejor vuelta (sesión)", "Giro migliore (sessione)", "Beste Runde (Session)" },
            ["RefAllTime"] = new[] { "Record personnel", "All-time best", "Récord personal", "Record personale", "Persönlicher Rekord" },
            ["DnrLapTime"] = new[] { "Chrono du tour :", "Lap timer:", "Crono de vuelta:", "Crono giro:", "Rundenzeit:" },
            ["DnrLapEstimated"] = new[] { "Temps estimé", "Estimated time", "Tiempo estimado", "Tempo stimato", "Geschätzte Zeit" },
            ["DnrLapRunning"] = new[] { "Temps en cours", "Running time", "Tiempo en curso", "Tempo in corso", "Laufende Zeit" },
            ["DnrHeaderLeft"] = new[] { "En-tête gauche :", "Left header:", "Cabecera izquierda:", "Intestazione sinistra:", "Kopfzeile links:" },
            ["DnrHeaderRight"] = new[] { "En-tête droit :", "Right header:", "Cabecera derecha:", "Intestazione destra:", "Kopfzeile rechts:" },
            ["HdrTemps"] = new[] { "Températures", "Temperatures", "Temperaturas", "Temperature", "Temperaturen" },
            ["HdrTitle"] = new[] { "Titre", "Title", "Título", "Titolo", "Titel" },
            ["HdrPosition"] = new[] { "Position", "Position", "Posición", "Posizione", "Position" },
            ["HdrFuel"] = new[] { "Carburant / énergie", "Fuel / energy", "Combustible / energía", "Carburante / energia", "Kraftstoff / Energie" },
            ["HdrClock"] = new[] { "Heure", "Clock", "Hora", "Ora", "Uhrzeit" },
            ["DnrTimeFormat"] = new[] { "Format de l'heure :", "Time format:", "Formato de hora:", "Formato ora:", "Zeitformat:" },
            ["DnrIdle"] = new[] { "Écran d'attente :", "Idle screen:", "Pantalla de espera:", "Schermata di attesa:", "Wartebildschirm:" },
            ["IdleDnr"] = new[] { "DNR", "DNR", "DNR", "DNR", "DNR" },
            ["IdleDriver"] = new[] { "Nom et numéro du pilote", "Driver name and number", "Nombre y número del piloto", "Nome e numero pilota", "Fahrername und -nummer" },
            ["DnrReinstall"] = new[] { "Réinstaller le dashboard DNR", "Reinstall the DNR dashboard", "Reinstalar el dashboard DNR", "Reinstalla il dashboard DNR", "DNR-Dashboard neu installieren" },
            ["DnrInstalled"] = new[] { "Dashboard « DNR Chrono Dashboard ValmeNia » installé.", "\"DNR Chrono Dashboard ValmeNia\" dashboard installed.", "Dashboard «DNR Chrono Dashboard ValmeNia» instalado.", "Dashboard «DNR Chrono Dashboard ValmeNia» installato.", "Dashboard „DNR Chrono Dashboard ValmeNia“ installiert." },
            ["DnrInstallFailed"] = new[] { "Impossible d'installer le dashboard : {0}. Lancez SimHub en administrateur puis cliquez sur « Réinstaller ».", "Could not install the dashboard: {0}. Run SimHub as administrator, then click \"Reinstall\".", "No se pudo instalar el dashboard: {0}. Ejecute SimHub como administrador y pulse «Reinstalar».", "Impossibile installare il dashboard: {0}. Avvia SimHub come amministratore e clicca «Reinstalla».", "Dashboard konnte nicht installiert werden: {0}. SimHub als Administrator starten und „Neu installieren“ klicken." },
            ["TabDash68"] = new[] { "Dashboard 6.8\"", "Dashboard 6.8\"", "Dashboard 6.8\"", "Dashboard 6.8\"", "Dashboard 6.8\"" },
            ["HomeDash68Desc"] = new[] { "Écran 6.8\" USB tactile : DNR Endurance, Lovely ou tout autre dashboard.", "6.8\" USB touch screen: DNR Endurance, Lovely or any other dashboard.", "Pantalla USB táctil de 6.8\": DNR Endurance, Lovely u otro dashboard.", "Schermo USB touch da 6.8\": DNR Endurance, Lovely o altro dashboard.", "6,8\"-USB-Touchdisplay: DNR Endurance, Lovely oder ein anderes Dashboard." },
            ["HomeForDash68"] = new[] { "pour Dashboard 6.8\"", "for Dashboard 6.8\"", "para Dashboard 6.8\"", "per Dashboard 6.8\"", "für Dashboard 6.8\"" },
            ["D6Title"] = new[] { "Écran Dashboard 6.8\"", "Dashboard 6.8\" display", "Pantalla Dashboard 6.8\"", "Schermo Dashboard 6.8\"", "Dashboard 6.8\" Display" },
            ["D6Intro"] = new[] { "Branchez votre Dashboard 6.8\" en USB, puis cliquez sur « Ajouter un Dashboard 6.8\" » : l'écran est ajouté à SimHub (Generic Vocore Screen with I2C LEDs) en paysage inversé, avec le tactile activé, et associé à son port USB. Choisissez ensuite le dashboard à afficher.", "Plug your Dashboard 6.8\" in over USB, then click “Add a Dashboard 6.8\"”: the screen is added to SimHub (Generic Vocore Screen with I2C LEDs) in reversed landscape with touch enabled, and tied to its USB port. Then pick the dashboard to show.", "Conecte su Dashboard 6.8\" por USB y pulse «Añadir un Dashboard 6.8\"»: la pantalla se añade a SimHub en horizontal invertido con el táctil activado y se asocia a su puerto USB. Después elija el dashboard a mostrar.", "Collega il Dashboard 6.8\" via USB, poi clicca «Aggiungi un Dashboard 6.8\"»: lo schermo viene aggiunto a SimHub in orizzontale invertito con il touch attivo e associato alla sua porta USB. Poi scegli il dashboard da mostrare.", "Dashboard 6.8\" per USB anschließen und auf „Dashboard 6.8\" hinzufügen“ klicken: Das Display wird im gedrehten Querformat mit aktivem Touch zu SimHub hinzugefügt und seinem USB-Anschluss zugeordnet. Danach das anzuzeigende Dashboard wählen." },
            ["D6Add"] = new[] { "Ajouter un Dashboard 6.8\"", "Add a Dashboard 6.8\"", "Añadir un Dashboard 6.8\"", "Aggiungi un Dashboard 6.8\"", "Dashboard 6.8\" hinzufügen" },
            ["D6Apply"] = new[] { "Appliquer les réglages Dashboard 6.8\"", "Apply Dashboard 6.8\" settings", "Aplicar ajustes Dashboard 6.8\"", "Applica impostazioni Dashboard 6.8\"", "Dashboard 6.8\"-Einstellungen anwenden" },
            ["D6Configured"] = new[] { "Prêt", "Ready", "Listo", "Pronto", "Bereit" },
            ["D6NotConfigured"] = new[] { "Réglages Dashboard 6.8\" à appliquer", "Dashboard 6.8\" settings to apply", "Ajustes Dashboard 6.8\" por aplicar", "Impostazioni Dashboard 6.8\" da applicare", "Dashboard 6.8\"-Einstellungen anwenden" },
            ["D6Empty"] = new[] { "Aucun Dashboard 6.8\" dans SimHub pour l'instant. Branchez-le puis cliquez sur « Ajouter un Dashboard 6.8\" ».", "No Dashboard 6.8\" in SimHub yet. Plug it in, then click “Add a Dashboard 6.8\"”.", "Todavía no hay ningún Dashboard 6.8\" en SimHub. Conéctelo y pulse «Añadir un Dashboard 6.8\"».", "Nessun Dashboard 6.8\" in SimHub per ora. Collegalo e clicca «Aggiungi un Dashboard 6.8\"».", "Noch kein Dashboard 6.8\" in SimHub. Anschließen und auf „Dashboard 6.8\" hinzufügen“ klicken." },
            ["D6Adding"] = new[] { "Ajout du Dashboard 6.8\" dans SimHub…", "Adding the Dashboard 6.8\" to SimHub…", "Añadiendo el Dashboard 6.8\" a SimHub…", "Aggiunta del Dashboard 6.8\" a SimHub…", "Dashboard 6.8\" wird zu SimHub hinzugefügt…" },
            ["D6Added"] = new[] { "Dashboard 6.8\" ajouté et réglé : paysage inversé, tactile activé, associé à son port USB.", "Dashboard 6.8\" added and set up: reversed landscape, touch on, tied to its USB port.", "Dashboard 6.8\" añadido y configurado: horizontal invertido, táctil activado, asociado a su puerto USB.", "Dashboard 6.8\" aggiunto e configurato: orizzontale invertito, touch attivo, associato alla sua porta USB.", "Dashboard 6.8\" hinzugefügt und eingerichtet: gedrehtes Querformat, Touch an, dem USB-Anschluss zugeordnet." },
            ["D6AddedNoScreen"] = new[] { "Dashboard 6.8\" ajouté et réglé, mais aucun écran USB détecté. Branchez-le (pilote de l'écran installé), puis cliquez sur « Appliquer les réglages Dashboard 6.8\" ».", "Dashboard 6.8\" added and set up, but no USB screen was detected. Plug it in (screen driver installed), then click “Apply Dashboard 6.8\" settings”.", "Dashboard 6.8\" añadido y configurado, pero no se detectó ninguna pantalla USB. Conéctela (driver de la pantalla instalado) y pulse «Aplicar ajustes Dashboard 6.8\"».", "Dashboard 6.8\" aggiunto e configurato, ma nessuno schermo USB rilevato. Collegalo (driver dello schermo installato), poi clicca «Applica impostazioni Dashboard 6.8\"».", "Dashboard 6.8\" hinzugefügt und eingerichtet, aber kein USB-Display erkannt. Anschließen (Bildschirmtreiber installiert) und auf „Dashboard 6.8\"-Einstellungen anwenden“ klicken." },
            ["D6Applied"] = new[] { "Réglages Dashboard 6.8\" appliqués à « {0} ».", "Dashboard 6.8\" settings applied to “{0}”.", "Ajustes Dashboard 6.8\" aplicados a «{0}».", "Impostazioni Dashboard 6.8\" applicate a «{0}».", "Dashboard 6.8\"-Einstellungen auf „{0}“ angewendet." },
            ["D6AppliedNoScreen"] = new[] { "Paysage inversé et tactile appliqués à « {0} ». Branchez l'écran puis recliquez pour l'associer à son port USB.", "Reversed landscape and touch applied to “{0}”. Plug the screen in, then click again to tie it to its USB port.", "Horizontal invertido y táctil aplicados a «{0}». Conecte la pantalla y vuelva a pulsar para asociarla a su puerto USB.", "Orizzontale invertito e touch applicati a «{0}». Collega lo schermo e clicca di nuovo per associarlo alla sua porta USB.", "Gedrehtes Querformat und Touch auf „{0}“ angewendet. Display anschließen und erneut klicken, um es dem USB-Anschluss zuzuordnen." },
            ["VcFoundDash68"] = new[] { "L'écran branché est un Dashboard 6.8\" : il a été réglé comme tel et apparaît dans l'onglet Dashboard 6.8\".", "The screen plugged in is a Dashboard 6.8\": it was set up as such and shows in the Dashboard 6.8\" tab.", "La pantalla conectada es un Dashboard 6.8\": se configuró como tal y aparece en la pestaña Dashboard 6.8\".", "Lo schermo collegato è un Dashboard 6.8\": è stato configurato come tale e compare nella scheda Dashboard 6.8\".", "Das angeschlossene Display ist ein Dashboard 6.8\": Es wurde entsprechend eingerichtet und erscheint im Reiter Dashboard 6.8\"." },
            ["DcTitle"] = new[] { "Dashboard affiché", "Dashboard shown", "Dashboard mostrado", "Dashboard mostrato", "Angezeigtes Dashboard" },
            ["DcHint"] = new[] { "Pour tous les écrans de cet onglet, envoyé aussitôt.", "For every screen of this tab, sent right away.", "Para todas las pantallas de esta pestaña, enviado al instante.", "Per tutti gli schermi di questa scheda, inviato subito.", "Für alle Displays dieses Reiters, sofort übernommen." },
            ["DcMain"] = new[] { "Thème principal :", "Main theme:", "Tema principal:", "Tema principale:", "Haupt-Theme:" },
            ["DcDnr"] = new[] { "DNR Endurance (édition ValmeNia)", "DNR Endurance (ValmeNia edition)", "DNR Endurance (edición ValmeNia)", "DNR Endurance (edizione ValmeNia)", "DNR Endurance (ValmeNia-Edition)" },
            ["DcDnrSub"] = new[] { "par DNR Dorian Nash Motorsport · réglages ci-dessous", "by DNR Dorian Nash Motorsport · settings below", "de DNR Dorian Nash Motorsport · ajustes abajo", "di DNR Dorian Nash Motorsport · impostazioni qui sotto", "von DNR Dorian Nash Motorsport · Einstellungen unten" },
            ["DcLovely"] = new[] { "Lovely Dashboard", "Lovely Dashboard", "Lovely Dashboard", "Lovely Dashboard", "Lovely Dashboard" },
            ["DcLovelySub"] = new[] { "par Lovely Sim Racing · réglages dans le plugin Lovely", "by Lovely Sim Racing · settings in the Lovely plugin", "de Lovely Sim Racing · ajustes en el plugin Lovely", "di Lovely Sim Racing · impostazioni nel plugin Lovely", "von Lovely Sim Racing · Einstellungen im Lovely-Plugin" },
            ["DcLovelyVersion"] = new[] { "Version du Lovely Dashboard :", "Lovely Dashboard edition:", "Versión del Lovely Dashboard:", "Versione del Lovely Dashboard:", "Lovely-Dashboard-Version:" },
            ["DcLovelyMissing"] = new[] { "Aucun Lovely Dashboard n'est installé dans SimHub. Installez-le avec le plugin Lovely Sim Racing, puis cliquez sur « Actualiser ».", "No Lovely Dashboard is installed in SimHub. Install it with the Lovely Sim Racing plugin, then click “Refresh”.", "No hay ningún Lovely Dashboard instalado en SimHub. Instálelo con el plugin Lovely Sim Racing y pulse «Actualizar».", "Nessun Lovely Dashboard installato in SimHub. Installalo con il plugin Lovely Sim Racing, poi clicca «Aggiorna».", "In SimHub ist kein Lovely Dashboard installiert. Mit dem Lovely-Sim-Racing-Plugin installieren und auf „Aktualisieren“ klicken." },
            ["DcLovelyHint"] = new[] { "Le Lovely Dashboard est installé avec le plugin ; ses réglages se font dans le plugin Lovely de SimHub (menu de gauche).", "The Lovely Dashboard is installed with the plugin; it is set up in SimHub's Lovely plugin (left menu).", "El Lovely Dashboard se instala con el plugin; se ajusta en el plugin Lovely de SimHub (menú izquierdo).", "Il Lovely Dashboard è installato con il plugin; si regola nel plugin Lovely di SimHub (menu a sinistra).", "Das Lovely Dashboard wird mit dem Plugin installiert; eingestellt wird es im Lovely-Plugin von SimHub (linkes Menü)." },
            ["DcLovelyPluginMissing"] = new[] { "Le plugin Lovely Sim Racing n'est pas installé dans SimHub : le Lovely Dashboard ne peut pas fonctionner sans lui.", "The Lovely Sim Racing plugin is not installed in SimHub: the Lovely Dashboard cannot work without it.", "El plugin Lovely Sim Racing no está instalado en SimHub: el Lovely Dashboard no funciona sin él.", "Il plugin Lovely Sim Racing non è installato in SimHub: il Lovely Dashboard non funziona senza.", "Das Lovely-Sim-Racing-Plugin ist in SimHub nicht installiert: Das Lovely Dashboard funktioniert ohne es nicht." },
            ["DcLovelyPluginOld"] = new[] { "Plugin Lovely trop ancien (v{0}) : ce dashboard demande la v{1} ou plus récente. Mettez-le à jour puis redémarrez SimHub.", "Lovely plugin too old (v{0}): this dashboard needs v{1} or newer. Update it, then restart SimHub.", "Plugin Lovely demasiado antiguo (v{0}): este dashboard necesita la v{1} o superior. Actualícelo y reinicie SimHub.", "Plugin Lovely troppo vecchio (v{0}): questo dashboard richiede la v{1} o successiva. Aggiornalo e riavvia SimHub.", "Lovely-Plugin zu alt (v{0}): Dieses Dashboard benötigt v{1} oder neuer. Aktualisieren und SimHub neu starten." },
            ["DcLovelyDownload"] = new[] { "Télécharger le plugin Lovely", "Download the Lovely plugin", "Descargar el plugin Lovely", "Scarica il plugin Lovely", "Lovely-Plugin herunterladen" },
            ["D6LedsApplied"] = new[] { "Réglages LEDs appliqués.", "LEDs settings applied.", "Ajustes de LEDs aplicados.", "Impostazioni LED applicate.", "LED-Einstellungen angewendet." },
            ["D6AppliedAll"] = new[] { "Réglages dashboard et LEDs appliqués.", "Dashboard and LEDs settings applied.", "Ajustes de dashboard y LEDs aplicados.", "Impostazioni dashboard e LED applicate.", "Dashboard- und LED-Einstellungen angewendet." },
            ["VcActionFailed"] = new[] { "L'action n'a pas abouti : {0}", "The action did not complete: {0}", "La acción no se completó: {0}", "L'azione non è riuscita: {0}", "Die Aktion wurde nicht abgeschlossen: {0}" },
            ["ScreenBrightness"] = new[] { "Luminosité écran", "Screen brightness", "Brillo de pantalla", "Luminosità schermo", "Display-Helligkeit" },
            ["LedsBrightness"] = new[] { "Luminosité LEDs", "LEDs brightness", "Brillo de los LEDs", "Luminosità LED", "LED-Helligkeit" },
            ["D6LedsNoModule"] = new[] { "Aucun module LEDs trouvé sur cet écran : ajoutez-le en « Generic Vocore Screen with I2C LEDs » pour piloter les 24 LEDs.", "No LED module on this screen: add it as \"Generic Vocore Screen with I2C LEDs\" to drive the 24 LEDs.", "Ningún módulo de LEDs en esta pantalla: añádala como «Generic Vocore Screen with I2C LEDs» para controlar los 24 LEDs.", "Nessun modulo LED su questo schermo: aggiungilo come «Generic Vocore Screen with I2C LEDs» per gestire i 24 LED.", "Kein LED-Modul an diesem Display: als „Generic Vocore Screen with I2C LEDs“ hinzufügen, um die 24 LEDs zu steuern." },
            ["D6LedsFailed"] = new[] { "Le profil LEDs n'a pas pu être appliqué automatiquement : importez « Dashboard 6.8 ValmeNia.ledsprofile » dans l'onglet LEDs du device.", "The LEDs profile could not be applied automatically: import \"Dashboard 6.8 ValmeNia.ledsprofile\" in the device's LEDs tab.", "No se pudo aplicar el perfil de LEDs automáticamente: importe «Dashboard 6.8 ValmeNia.ledsprofile» en la pestaña LEDs del dispositivo.", "Impossibile applicare automaticamente il profilo LED: importa «Dashboard 6.8 ValmeNia.ledsprofile» nella scheda LED del dispositivo.", "LED-Profil konnte nicht automatisch angewendet werden: „Dashboard 6.8 ValmeNia.ledsprofile“ im LEDs-Reiter des Geräts importieren." },
            ["DcOther"] = new[] { "Autre dashboard", "Other dashboard", "Otro dashboard", "Altro dashboard", "Anderes Dashboard" },
            ["DcOtherHint"] = new[] { "Cochez pour afficher n'importe quel dashboard installé dans SimHub à la place du thème principal.", "Tick to show any dashboard installed in SimHub instead of the main theme.", "Márquelo para mostrar cualquier dashboard instalado en SimHub en lugar del tema principal.", "Spunta per mostrare qualsiasi dashboard installato in SimHub al posto del tema principale.", "Aktivieren, um statt des Haupt-Themes ein beliebiges in SimHub installiertes Dashboard anzuzeigen." },
            ["DcSent"] = new[] { "Envoyé aux écrans :", "Sent to the screens:", "Enviado a las pantallas:", "Inviato agli schermi:", "An die Displays:" },
            ["DcNone"] = new[] { "aucun", "none", "ninguno", "nessuno", "keines" },
            ["DcScreenDash"] = new[] { "Dashboard :", "Dashboard:", "Dashboard:", "Dashboard:", "Dashboard:" },
            ["EnTitle68"] = new[] { "DNR Endurance Dashboard", "DNR Endurance Dashboard", "DNR Endurance Dashboard", "DNR Endurance Dashboard", "DNR Endurance Dashboard" },
            ["EnInstalledName"] = new[] { "Dashboard « {0} » installé.", "\"{0}\" dashboard installed.", "Dashboard «{0}» instalado.", "Dashboard «{0}» installato.", "Dashboard „{0}“ installiert." },
            ["EnSecCustom"] = new[] { "Personnalisation", "Customisation", "Personalización", "Personalizzazione", "Anpassung" },
            ["EnSecGauges"] = new[] { "Jauges et rapport engagé", "Gauges and gear", "Indicadores y marcha", "Indicatori e marcia", "Anzeigen und Gang" },
            ["EnSecAlerts"] = new[] { "Alertes et notifications", "Alerts and notifications", "Alertas y notificaciones", "Avvisi e notifiche", "Hinweise und Benachrichtigungen" },
            ["EnSecZoneOptions"] = new[] { "Contenu des zones", "Zone screens", "Contenido de las zonas", "Contenuto delle zone", "Inhalt der Bereiche" },
            ["EnSecFastGlance"] = new[] { "Fast Glance (coup d'œil)", "Fast Glance", "Fast Glance (vistazo)", "Fast Glance (colpo d'occhio)", "Fast Glance (Schnellblick)" },
            ["ThemeMorad"] = new[] { "Moradness", "Moradness", "Moradness", "Moradness", "Moradness" },
            ["EnBrandLogos"] = new[] { "Logos des marques :", "Car brand logos:", "Logos de marcas:", "Loghi delle marche:", "Markenlogos:" },
            ["LogoColoured"] = new[] { "En couleur", "Coloured", "En color", "A colori", "Farbig" },
            ["LogoMono"] = new[] { "Monochromes (suivent le thème)", "Monochrome (follow the theme)", "Monocromos (siguen el tema)", "Monocromatici (seguono il tema)", "Monochrom (folgen dem Theme)" },
            ["EnCornerRadius"] = new[] { "Arrondi des coins :", "Corner radius:", "Radio de las esquinas:", "Raggio degli angoli:", "Eckenradius:" },
            ["EnCornerHint"] = new[] { "Surtout utile pour un dash affiché par-dessus le jeu ; sur l'écran, de 0 à 8.", "Mostly for a dash shown over the game; on the screen, 0 to 8.", "Útil sobre todo para un dash sobre el juego; en la pantalla, de 0 a 8.", "Utile soprattutto per un dash sopra il gioco; sullo schermo, da 0 a 8.", "Vor allem für ein Dash über dem Spiel; auf dem Display 0 bis 8." },
            ["EnGaugeStyle"] = new[] { "Style des jauges :", "Gauge style:", "Estilo de los indicadores:", "Stile degli indicatori:", "Anzeigestil:" },
            ["GaugeFilled"] = new[] { "Pleines", "Filled", "Rellenos", "Pieni", "Gefüllt" },
            ["GaugeDashed"] = new[] { "Segmentées", "Dashed", "Segmentados", "Segmentati", "Segmentiert" },
            ["GaugeSpotter"] = new[] { "Spotter", "Spotter", "Spotter", "Spotter", "Spotter" },
            ["GaugeOff"] = new[] { "Aucune", "Off", "Ninguno", "Nessuno", "Aus" },
            ["EnCustomRpms"] = new[] { "Couleurs du compte-tours personnalisées", "Custom rev gauge colours", "Colores del cuentarrevoluciones personalizados", "Colori del contagiri personalizzati", "Eigene Drehzahlfarben" },
            ["EnRpmsColour1"] = new[] { "Bas régime :", "Low revs:", "Bajas vueltas:", "Regime basso:", "Niedrige Drehzahl:" },
            ["EnRpmsColour2"] = new[] { "Haut régime :", "High revs:", "Altas vueltas:", "Regime alto:", "Hohe Drehzahl:" },
            ["EnErsBlink"] = new[] { "Jauge d'énergie clignotante batterie pleine", "Energy gauge blinks when the battery is full", "Indicador de energía parpadea con batería llena", "Indicatore energia lampeggia a batteria piena", "Energieanzeige blinkt bei voller Batterie" },
            ["EnDeltaPosition"] = new[] { "Barre delta :", "Delta bar:", "Barra delta:", "Barra delta:", "Delta-Balken:" },
            ["PosBottom"] = new[] { "En bas", "Bottom", "Abajo", "In basso", "Unten" },
            ["PosTop"] = new[] { "En haut", "Top", "Arriba", "In alto", "Oben" },
            ["EnOppScope"] = new[] { "Adversaires affichés :", "Opponents shown:", "Rivales mostrados:", "Avversari mostrati:", "Angezeigte Gegner:" },
            ["ScopeEveryone"] = new[] { "Tout le monde en piste", "Everyone on track", "Todos en pista", "Tutti in pista", "Alle auf der Strecke" },
            ["ScopeClassTrack"] = new[] { "Ma catégorie en piste", "My class on track", "Mi categoría en pista", "La mia classe in pista", "Meine Klasse auf der Strecke" },
            ["ScopeClassStandings"] = new[] { "Ma catégorie au classement", "My class standings", "Mi categoría en la clasificación", "La mia classe in classifica", "Meine Klasse im Klassement" },
            ["ScopeGlobal"] = new[] { "Classement général", "Overall standings", "Clasificación general", "Classifica generale", "Gesamtklassement" },
            ["EnOppHint"] = new[] { "En piste : les voitures les plus proches de vous sur le circuit. Classement : les voitures juste devant et derrière vous dans votre catégorie, où qu'elles soient.", "On track: the cars closest to you on the circuit. Standings: the cars one place ahead and behind you in your class, wherever they are.", "En pista: los coches más cercanos en el circuito. Clasificación: los coches justo delante y detrás de usted en su categoría, estén donde estén.", "In pista: le auto più vicine sul circuito. Classifica: le auto subito davanti e dietro di te nella tua classe, ovunque siano.", "Auf der Strecke: die Autos, die Ihnen am nächsten sind. Klassement: die Autos direkt vor und hinter Ihnen in Ihrer Klasse, egal wo." },
            ["EnBlueFlag"] = new[] { "Drapeau bleu :", "Blue flag:", "Bandera azul:", "Bandiera blu:", "Blaue Flagge:" },
            ["BlueClassic"] = new[] { "Classique", "Classic", "Clásica", "Classica", "Klassisch" },
            ["BlueClass"] = new[] { "Avec la catégorie", "With car class", "Con la categoría", "Con la classe", "Mit Fahrzeugklasse" },
            ["BlueClassPos"] = new[] { "Avec position et catégorie", "With class position", "Con posición y categoría", "Con posizione e classe", "Mit Klassenposition" },
            ["EnPowerWarning"] = new[] { "Alertes hybride / puissance :", "Hybrid / power warnings:", "Alertas híbrido / potencia:", "Avvisi ibrido / potenza:", "Hybrid-/Leistungswarnungen:" },
            ["EnPopUp"] = new[] { "Pop-ups (TC, ABS, BB…) :", "Pop-ups (TC, ABS, BB…):", "Pop-ups (TC, ABS, BB…):", "Pop-up (TC, ABS, BB…):", "Pop-ups (TC, ABS, BB…):" },
            ["EnAlertDuration"] = new[] { "Durée des notifications (s) :", "Notification duration (s):", "Duración de las notificaciones (s):", "Durata delle notifiche (s):", "Benachrichtigungsdauer (s):" },
            ["EnHeadlights"] = new[] { "Alerte phares", "Headlights alert", "Alerta de faros", "Avviso fari", "Scheinwerfer-Hinweis" },
            ["EnWheelLabels"] = new[] { "Libellés des molettes multipositions", "Multi-position switch labels", "Etiquetas de los selectores multiposición", "Etichette dei selettori multiposizione", "Beschriftung der Mehrstufenschalter" },
            ["EnLapRecap"] = new[] { "Résumé du tour en :", "Lap recap in:", "Resumen de vuelta en:", "Riepilogo giro in:", "Rundenzusammenfassung in:" },
            ["RecapPractice"] = new[] { "Essais", "Practice", "Libres", "Prove", "Training" },
            ["RecapQualify"] = new[] { "Qualifications", "Qualifying", "Clasificación", "Qualifiche", "Qualifying" },
            ["RecapRace"] = new[] { "Course", "Race", "Carrera", "Gara", "Rennen" },
            ["EnRecapDuration"] = new[] { "Durée du résumé (s) :", "Recap duration (s):", "Duración del resumen (s):", "Durata del riepilogo (s):", "Dauer der Zusammenfassung (s):" },
            ["EnMapZoom"] = new[] { "Zoom de la carte :", "Map zoom:", "Zoom del mapa:", "Zoom della mappa:", "Kartenzoom:" },
            ["EnRelative"] = new[] { "Relative :", "Relative:", "Relative:", "Relative:", "Relative:" },
            ["EnLeaderboard"] = new[] { "Classement :", "Leaderboard:", "Clasificación:", "Classifica:", "Rangliste:" },
            ["EnTyreMain"] = new[] { "Pneus, donnée principale :", "Tyres, main data:", "Neumáticos, dato principal:", "Gomme, dato principale:", "Reifen, Hauptwert:" },
            ["EnTyreSecondary"] = new[] { "Pneus, donnée secondaire :", "Tyres, secondary data:", "Neumáticos, dato secundario:", "Gomme, dato secondario:", "Reifen, Nebenwert:" },
            ["TyreTemp"] = new[] { "Température", "Temperature", "Temperatura", "Temperatura", "Temperatur" },
            ["TyreTempAvg"] = new[] { "Température moyenne", "Average temperature", "Temperatura media", "Temperatura media", "Durchschnittstemperatur" },
            ["TyrePressure"] = new[] { "Pression", "Pressure", "Presión", "Pressione", "Druck" },
            ["TyreWear"] = new[] { "Usure", "Wear", "Desgaste", "Usura", "Verschleiß" },
            ["EnBrakeTemps"] = new[] { "Températures des freins", "Brake temperatures", "Temperaturas de frenos", "Temperature dei freni", "Bremstemperaturen" },
            ["EnClutch"] = new[] { "Afficher l'embrayage (pédales)", "Show the clutch (inputs)", "Mostrar el embrague (pedales)", "Mostra la frizione (pedali)", "Kupplung anzeigen (Pedale)" },
            ["EnZoneOptHint"] = new[] { "Réglages des écrans proposés dans les zones gauche et droite.", "Settings of the screens offered in the left and right zones.", "Ajustes de las pantallas de las zonas izquierda y derecha.", "Impostazioni delle schermate delle zone sinistra e destra.", "Einstellungen der Seiten im linken und rechten Bereich." },
            ["FgOff"] = new[] { "Désactivé", "Off", "Desactivado", "Disattivato", "Aus" },
            ["EnFgLeft"] = new[] { "Zone gauche :", "Left zone:", "Zona izquierda:", "Zona sinistra:", "Linker Bereich:" },
            ["EnFgRight"] = new[] { "Zone droite :", "Right zone:", "Zona derecha:", "Zona destra:", "Rechter Bereich:" },
            ["EnFgMode"] = new[] { "Comportement du bouton :", "Button behaviour:", "Comportamiento del botón:", "Comportamento del pulsante:", "Tastenverhalten:" },
            ["FgHold"] = new[] { "Tant que le bouton est appuyé", "While the button is held", "Mientras se mantiene pulsado", "Finché il pulsante è premuto", "Solange die Taste gedrückt ist" },
            ["FgTimed"] = new[] { "Pendant une durée", "For a set time", "Durante un tiempo", "Per una durata", "Für eine feste Zeit" },
            ["EnFgDuration"] = new[] { "Durée (s) :", "Duration (s):", "Duración (s):", "Durata (s):", "Dauer (s):" },
            ["EnFgHint"] = new[] { "Un bouton du volant affiche d'un coup d'œil l'écran choisi dans chaque zone. Dans SimHub, ouvrez « Controls and Events », cherchez « ValmeNiaPlugin » et assignez « FastGlance » à un bouton.", "A wheel button shows the chosen screen in each zone at a glance. In SimHub, open “Controls and Events”, search for “ValmeNiaPlugin” and map “FastGlance” to a button.", "Un botón del volante muestra de un vistazo la pantalla elegida en cada zona. En SimHub, abra «Controls and Events», busque «ValmeNiaPlugin» y asigne «FastGlance» a un botón.", "Un pulsante del volante mostra a colpo d'occhio la schermata scelta in ogni zona. In SimHub apri «Controls and Events», cerca «ValmeNiaPlugin» e assegna «FastGlance» a un pulsante.", "Eine Lenkradtaste zeigt auf einen Blick die gewählte Seite in jedem Bereich. In SimHub „Controls and Events“ öffnen, nach „ValmeNiaPlugin“ suchen und „FastGlance“ einer Taste zuweisen." },
            ["EnGapDigits"] = new[] { "Décimales des écarts :", "Gap decimals:", "Decimales de las diferencias:", "Decimali dei distacchi:", "Abstands-Nachkommastellen:" },
            ["EnGapSign"] = new[] { "Signe des écarts (+ devant / - derrière)", "Gap sign (+ ahead / - behind)", "Signo de las diferencias (+ delante / - detrás)", "Segno dei distacchi (+ davanti / - dietro)", "Vorzeichen (+ vorne / - hinten)" },
            ["EnNameFormat"] = new[] { "Format des noms :", "Name format:", "Formato de nombres:", "Formato dei nomi:", "Namensformat:" },
            ["NameF1"] = new[] { "P. NOM", "F. LAST", "N. APELLIDO", "N. COGNOME", "V. NACHNAME" },
            ["NameF2"] = new[] { "PRÉNOM N.", "FIRST L.", "NOMBRE A.", "NOME C.", "VORNAME N." },
            ["NameF3"] = new[] { "PRÉNOM NOM", "FIRST LAST", "NOMBRE APELLIDO", "NOME COGNOME", "VORNAME NACHNAME" },
            ["EnTeamName"] = new[] { "Nom d'équipe à la place du pilote", "Team name instead of the driver", "Nombre del equipo en lugar del piloto", "Nome della squadra al posto del pilota", "Teamname statt Fahrername" },
            ["EnIRating"] = new[] { "Gain d'iRating (iRacing)", "iRating gain (iRacing)", "Ganancia de iRating (iRacing)", "Guadagno iRating (iRacing)", "iRating-Gewinn (iRacing)" },
            ["IdleLogo"] = new[] { "Logo personnalisé", "Custom logo", "Logo personalizado", "Logo personalizzato", "Eigenes Logo" },
            ["IdleCar"] = new[] { "Voiture", "Car", "Coche", "Auto", "Auto" },
            ["IdleStyleImage"] = new[] { "Image personnalisée", "Custom picture", "Imagen personalizada", "Immagine personalizzata", "Eigenes Bild" },
            ["IdlePickBackground"] = new[] { "Choisissez l'image de fond", "Pick the background picture", "Elija la imagen de fondo", "Scegli l'immagine di sfondo", "Hintergrundbild wählen" },
            ["IdlePickLogo"] = new[] { "Choisissez votre logo", "Pick your logo", "Elija su logo", "Scegli il tuo logo", "Logo wählen" },
            ["IdleBrowse"] = new[] { "Parcourir…", "Browse…", "Examinar…", "Sfoglia…", "Durchsuchen…" },
            ["IdleRemove"] = new[] { "Retirer", "Remove", "Quitar", "Rimuovi", "Entfernen" },
            ["IdleNoFile"] = new[] { "Aucun fichier choisi", "No file chosen", "Ningún archivo elegido", "Nessun file scelto", "Keine Datei gewählt" },
            ["IdleBgImage"] = new[] { "Image de fond :", "Background picture:", "Imagen de fondo:", "Immagine di sfondo:", "Hintergrundbild:" },
            ["IdleBgHint"] = new[] { "Pour une image nette, utilisez la résolution de l'écran (1280 × 400 pour le 8\", 800 × 480 pour le 6.8\").", "For a sharp picture, use the screen resolution (1280 × 400 for the 8\", 800 × 480 for the 6.8\").", "Para una imagen nítida, use la resolución de la pantalla (1280 × 400 para la 8\", 800 × 480 para la 6.8\").", "Per un'immagine nitida usa la risoluzione dello schermo (1280 × 400 per l'8\", 800 × 480 per il 6.8\").", "Für ein scharfes Bild die Display-Auflösung nutzen (1280 × 400 beim 8\", 800 × 480 beim 6.8\")." },
            ["IdleLogoFile"] = new[] { "Logo (PNG transparent conseillé) :", "Logo (transparent PNG recommended):", "Logo (PNG transparente recomendado):", "Logo (PNG trasparente consigliato):", "Logo (transparentes PNG empfohlen):" },
            ["IdleLogoSize"] = new[] { "Taille du logo (%) :", "Logo size (%):", "Tamaño del logo (%):", "Dimensione del logo (%):", "Logogröße (%):" },
            ["IdleCarStyle"] = new[] { "Style de voiture :", "Car style:", "Estilo de coche:", "Stile dell'auto:", "Fahrzeugstil:" },
            ["IdleAnimated"] = new[] { "Fond animé", "Animated background", "Fondo animado", "Sfondo animato", "Animierter Hintergrund" },
            ["DnrInstalling"] = new[] { "Réinstallation des dashboards…", "Reinstalling the dashboards…", "Reinstalando los dashboards…", "Reinstallazione dei dashboard…", "Dashboards werden neu installiert…" },
            ["CarGT3"] = new[] { "GT3", "GT3", "GT3", "GT3", "GT3" },
            ["CarGT"] = new[] { "GT", "GT", "GT", "GT", "GT" },
            ["CarHypercar"] = new[] { "Hypercar", "Hypercar", "Hypercar", "Hypercar", "Hypercar" },
            ["CarProto"] = new[] { "Prototype", "Prototype", "Prototipo", "Prototipo", "Prototyp" },
            ["CarStock"] = new[] { "Stock-car", "Stock car", "Stock car", "Stock car", "Stockcar" },
            ["CarRally"] = new[] { "Rallye", "Rally", "Rally", "Rally", "Rallye" },
            ["ChOn"] = new[] { "Activé", "On", "Activado", "Attivo", "An" },
            ["ChPit"] = new[] { "Indicateur de stand :", "Pit indicator:", "Indicador de boxes:", "Indicatore box:", "Boxen-Anzeige:" },
            ["ChSecScreenOptions"] = new[] { "Contenu des écrans", "Screen contents", "Contenido de las pantallas", "Contenuto delle schermate", "Inhalt der Seiten" },
            ["RcLayoutA"] = new[] { "Mise en page A", "Layout A", "Diseño A", "Layout A", "Layout A" },
            ["RcLayoutB"] = new[] { "Mise en page B", "Layout B", "Diseño B", "Layout B", "Layout B" },
            ["RcLayoutTower"] = new[] { "B : classement en tour", "B: tower leaderboard", "B: clasificación en torre", "B: classifica a torre", "B: Turm-Rangliste" },
            ["RcMapLeft"] = new[] { "Carte à gauche", "Map on the left", "Mapa a la izquierda", "Mappa a sinistra", "Karte links" },
            ["RcMapRight"] = new[] { "Carte à droite", "Map on the right", "Mapa a la derecha", "Mappa a destra", "Karte rechts" },
            ["TabRaceControl"] = new[] { "Race Control", "Race Control", "Race Control", "Race Control", "Race Control" },
            ["RcIntro"] = new[] { "Le DNR Race Control Dashboard (1920 × 1080) s'affiche sur un écran de PC, une TV ou une tablette : classement, carte, relative, carburant, pneus… Il est installé avec le plugin et se règle ici, sans le plugin DNR.", "The DNR Race Control Dashboard (1920 × 1080) runs on a PC monitor, TV or tablet: leaderboard, map, relative, fuel, tyres… It is installed with the plugin and set up here, without the DNR plugin.", "El DNR Race Control Dashboard (1920 × 1080) se muestra en un monitor, una TV o una tableta: clasificación, mapa, relative, combustible, neumáticos… Se instala con el plugin y se ajusta aquí, sin el plugin DNR.", "Il DNR Race Control Dashboard (1920 × 1080) si mostra su un monitor, una TV o un tablet: classifica, mappa, relative, carburante, gomme… Si installa con il plugin e si regola qui, senza il plugin DNR.", "Das DNR Race Control Dashboard (1920 × 1080) läuft auf einem Monitor, TV oder Tablet: Rangliste, Karte, Relative, Kraftstoff, Reifen… Es wird mit dem Plugin installiert und hier eingestellt, ohne DNR-Plugin." },
            ["RcShowTitle"] = new[] { "Afficher le Race Control", "Show the Race Control", "Mostrar el Race Control", "Mostrare il Race Control", "Race Control anzeigen" },
            ["RcOpen"] = new[] { "Ouvrir dans le navigateur", "Open in the browser", "Abrir en el navegador", "Apri nel browser", "Im Browser öffnen" },
            ["RcMonitor"] = new[] { "Afficher sur un moniteur du PC", "Show on a PC monitor", "Mostrar en un monitor del PC", "Mostra su un monitor del PC", "Auf einem PC-Monitor anzeigen" },
            ["RcMonitorDone"] = new[] { "Race Control ouvert sur l'écran « {0} ». Pour le fermer, fermez sa fenêtre ; pour changer d'écran, cliquez à nouveau sur le bouton.", "Race Control opened on the \"{0}\" screen. Close its window to stop it; click the button again to pick another screen.", "Race Control abierto en la pantalla «{0}». Cierre su ventana para detenerlo; pulse el botón de nuevo para elegir otra pantalla.", "Race Control aperto sullo schermo «{0}». Chiudi la sua finestra per fermarlo; clicca di nuovo il pulsante per scegliere un altro schermo.", "Race Control auf dem Bildschirm „{0}“ geöffnet. Fenster schließen zum Beenden; Schaltfläche erneut klicken, um einen anderen Bildschirm zu wählen." },
            ["RcShowHint"] = new[] { "Ouvrez cette adresse sur ce PC (plein écran avec F11), ou sur une tablette / un autre PC du réseau en remplaçant « localhost » par l'adresse IP de ce PC.", "Open this address on this PC (full screen with F11), or on a tablet / another PC of the network by replacing “localhost” with this PC's IP address.", "Abra esta dirección en este PC (pantalla completa con F11), o en una tableta / otro PC de la red cambiando «localhost» por la IP de este PC. También puede mostrarlo en una pantalla desde la pestaña Dash Studio de SimHub.", "Apri questo indirizzo su questo PC (schermo intero con F11), o su un tablet / un altro PC della rete sostituendo «localhost» con l'IP di questo PC. Puoi anche mostrarlo su uno schermo dalla scheda Dash Studio di SimHub.", "Diese Adresse auf diesem PC öffnen (Vollbild mit F11) oder auf einem Tablet / anderen PC im Netzwerk, „localhost“ durch die IP dieses PCs ersetzen. Es kann auch über den Dash-Studio-Reiter von SimHub auf einem Bildschirm angezeigt werden." },
            ["RcSecScreens"] = new[] { "Écrans et mises en page", "Screens and layouts", "Pantallas y diseños", "Schermate e layout", "Seiten und Layouts" },
            ["RcDefaultPage"] = new[] { "Écran au démarrage :", "Start screen:", "Pantalla al inicio:", "Schermata iniziale:", "Startseite:" },
            ["RcScreen1"] = new[] { "Écran 1", "Screen 1", "Pantalla 1", "Schermata 1", "Seite 1" },
            ["RcScreen2"] = new[] { "Écran 2", "Screen 2", "Pantalla 2", "Schermata 2", "Seite 2" },
            ["RcScreen3"] = new[] { "Écran 3", "Screen 3", "Pantalla 3", "Schermata 3", "Seite 3" },
            ["RcScreen4"] = new[] { "Écran 4 · classement étendu", "Screen 4 · extended leaderboard", "Pantalla 4 · clasificación ampliada", "Schermata 4 · classifica estesa", "Seite 4 · erweiterte Rangliste" },
            ["RcLayout"] = new[] { "Mise en page :", "Layout:", "Diseño:", "Layout:", "Layout:" },
            ["RcMapSide"] = new[] { "Position de la carte :", "Map position:", "Posición del mapa:", "Posizione della mappa:", "Kartenposition:" },
            ["RcHeader"] = new[] { "Bandeau d'en-tête :", "Header strip:", "Banda de cabecera:", "Fascia di intestazione:", "Kopfleiste:" },
            ["RcZones"] = new[] { "Contenu des zones (lettres du plan) :", "Zone contents (letters on the map):", "Contenido de las zonas (letras del plano):", "Contenuto delle zone (lettere della mappa):", "Inhalt der Bereiche (Buchstaben im Plan):" },
            ["PosCentre"] = new[] { "Au centre", "Centre", "Centro", "Al centro", "Mitte" },
            ["RcScreensHint"] = new[] { "Passez d'un écran à l'autre au tactile ou avec les actions de navigation de l'écran dans SimHub (Controls and Events).", "Switch screens by touch or with the screen navigation actions in SimHub (Controls and Events).", "Cambie de pantalla por toque o con las acciones de navegación en SimHub (Controls and Events).", "Cambia schermata al tocco o con le azioni di navigazione in SimHub (Controls and Events).", "Seiten per Touch oder mit den Navigationsaktionen in SimHub (Controls and Events) wechseln." },
            ["RcOtherClasses"] = new[] { "Afficher le haut des autres catégories", "Show the top of the other classes", "Mostrar la cabeza de las otras categorías", "Mostra la testa delle altre classi", "Spitze der anderen Klassen anzeigen" },
            ["RcTeamDriver"] = new[] { "Équipe et nom du pilote dans le classement", "Team and driver last name in the leaderboard", "Equipo y apellido del piloto en la clasificación", "Squadra e cognome del pilota in classifica", "Team und Fahrername in der Rangliste" },
            ["RcWebUrl"] = new[] { "Page WebView (adresse complète https://…) :", "WebView page (full https://… address):", "Página WebView (dirección completa https://…):", "Pagina WebView (indirizzo completo https://…):", "WebView-Seite (vollständige https://…-Adresse):" },
            ["RcWebHint"] = new[] { "Affichée dans la zone WebView, par exemple le chat de votre stream Twitch ou YouTube.", "Shown in the WebView zone, for example your Twitch or YouTube stream chat.", "Se muestra en la zona WebView, por ejemplo el chat de su stream de Twitch o YouTube.", "Mostrata nella zona WebView, ad esempio la chat del tuo stream Twitch o YouTube.", "Wird im WebView-Bereich angezeigt, z. B. der Chat Ihres Twitch- oder YouTube-Streams." },
            ["RcShowMap"] = new[] { "Carte circulaire", "Circle map", "Mapa circular", "Mappa circolare", "Kreiskarte" },
            ["RcSecColumns"] = new[] { "Colonnes du classement", "Leaderboard columns", "Columnas de la clasificación", "Colonne della classifica", "Ranglisten-Spalten" },
            ["RcColumnsHint"] = new[] { "Les colonnes s'alignent à droite ; celles qui ne tiennent plus dans la largeur sont masquées. iRating, Push-to-Pass et incidents : iRacing uniquement.", "Columns align to the right; those that no longer fit are hidden. iRating, Push-to-Pass and incidents: iRacing only.", "Las columnas se alinean a la derecha; las que no caben se ocultan. iRating, Push-to-Pass e incidentes: solo iRacing.", "Le colonne si allineano a destra; quelle che non entrano vengono nascoste. iRating, Push-to-Pass e incidenti: solo iRacing.", "Spalten sind rechtsbündig; was nicht mehr passt, wird ausgeblendet. iRating, Push-to-Pass und Incidents: nur iRacing." },
            ["RcDeltaHint"] = new[] { "Pour changer la référence du delta en roulant, assignez « RaceControlDeltaReference » (ValmeNiaPlugin) à un bouton dans « Controls and Events ».", "To change the delta reference while driving, map “RaceControlDeltaReference” (ValmeNiaPlugin) to a button in “Controls and Events”.", "Para cambiar la referencia del delta en marcha, asigne «RaceControlDeltaReference» (ValmeNiaPlugin) a un botón en «Controls and Events».", "Per cambiare il riferimento del delta in pista, assegna «RaceControlDeltaReference» (ValmeNiaPlugin) a un pulsante in «Controls and Events».", "Um die Delta-Referenz während der Fahrt zu wechseln, „RaceControlDeltaReference“ (ValmeNiaPlugin) in „Controls and Events“ einer Taste zuweisen." },
            ["HomeForRaceControl"] = new[] { "pour moniteur / TV / tablette", "for monitor / TV / tablet", "para monitor / TV / tableta", "per monitor / TV / tablet", "für Monitor / TV / Tablet" },
            ["HomeForLovely68"] = new[] { "pour Dashboard 6.8\" et 8\"", "for Dashboard 6.8\" and 8\"", "para Dashboard 6.8\" y 8\"", "per Dashboard 6.8\" e 8\"", "für Dashboard 6.8\" und 8\"" },
            ["HomeVersion"] = new[] { "Version", "Version", "Versión", "Versione", "Version" },
            ["HomeCheckUpdates"] = new[] { "Vérifier les mises à jour", "Check for updates", "Buscar actualizaciones", "Verifica aggiornamenti", "Nach Updates suchen" },
            ["ThemeToggle"] = new[] { "Basculer entre le thème sombre et le thème clair", "Switch between the dark and the light theme", "Cambiar entre el tema oscuro y el claro", "Passa dal tema scuro al tema chiaro", "Zwischen dunklem und hellem Design wechseln" },
            ["ThemeToggleShort"] = new[] { "Thème", "Theme", "Tema", "Tema", "Design" },
            ["UpdAvailableShort"] = new[] { "Mise à jour {0}", "Update {0}", "Actualización {0}", "Aggiornamento {0}", "Update {0}" },
            ["UpdAvailable"] = new[] { "La version {0} du plugin est disponible (vous avez la {1}). Cliquez pour ouvrir la page de téléchargement.", "Plugin version {0} is available (you have {1}). Click to open the download page.", "La versión {0} del plugin está disponible (tiene la {1}). Haga clic para abrir la página de descarga.", "La versione {0} del plugin è disponibile (hai la {1}). Clicca per aprire la pagina di download.", "Plugin-Version {0} ist verfügbar (installiert: {1}). Klicken, um die Download-Seite zu öffnen." },
            ["UpdUpToDate"] = new[] { "Le plugin est à jour (version {0}). Cliquez pour vérifier à nouveau.", "The plugin is up to date (version {0}). Click to check again.", "El plugin está actualizado (versión {0}). Haga clic para comprobar de nuevo.", "Il plugin è aggiornato (versione {0}). Clicca per controllare di nuovo.", "Das Plugin ist aktuell (Version {0}). Klicken, um erneut zu prüfen." },
            ["UpdChecking"] = new[] { "Recherche de mises à jour…", "Checking for updates…", "Buscando actualizaciones…", "Ricerca aggiornamenti…", "Suche nach Updates…" },
            ["UpdFailed"] = new[] { "Impossible de vérifier les mises à jour (pas de connexion à valmenia.example). Cliquez pour réessayer.", "Could not check for updates (no connection to valmenia.example). Click to try again.", "No se pudo comprobar si hay actualizaciones (sin conexión con valmenia.example). Haga clic para reintentar.", "Impossibile verificare gli aggiornamenti (nessuna connessione ad valmenia.example). Clicca per riprovare.", "Updates konnten nicht geprüft werden (keine Verbindung zu valmenia.example). Klicken, um es erneut zu versuchen." },
        };

        /// <summary>Text for a key in the current language: the UI table, else the iFlag one, else the key itself.</summary>
        public string T(string key)
        {
            // Receives the row of strings from whichever table contains the key.
            string[] e;
            // Lookup order: this class's Table first, then IFlagLoc.Table, so a key present in
            // both uses the row here. The && means the second table is only searched when the
            // first misses. When both miss, the key itself is returned, so a misspelt key shows up
            // as raw text in the window instead of failing. A null key makes
            // Dictionary.TryGetValue throw ArgumentNullException. Rows from IFlagLoc.Table are
            // indexed the same way as rows here, so they must keep the same five-column order.
            if (!Table.TryGetValue(key, out e) && !IFlagLoc.Table.TryGetValue(key, out e)) return key;
            // Finds the column for the current code by its position in Codes. For "es" this gives
            // 2 and for "de" it gives 4. Because the setter only stores members of Codes, the
            // result is normally 0 to 4.
            int i = Array.IndexOf(Codes, language);
            // A negative index, which only happens if language is not in Codes, falls back to
            // column 1, which is English by its place in Codes. If Codes is ever reordered, this
            // literal 1 has to follow English, and so do the rows of both tables.
            return e[i >= 0 ? i : 1];
        }
        /// <summary>
        /// Formats a translated template with String.Format, which uses the current culture for
        /// numbers and dates. For example, F("StNConnected", 2, 3) in German returns "2/3 Displays
        /// verbunden". Extra arguments are ignored. A template that refers to {1} when only one
        /// argument is passed throws FormatException. When the key is unknown, the key text itself
        /// becomes the template.
        /// </summary>
        public string F(string key, params object[] args) => String.Format(T(key), args);

        /// <summary>The system's language if we ship strings for it, else English.</summary>
        public static string DefaultLanguage()
        {
            // Reads the two-letter language of the thread's UI culture, for example "fr" for fr-CA
            // or "de" for de-AT.
            string sys = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            // Uses the same exact membership rule as the setter, so a language without strings,
            // such as "pt" or "ja", maps to "en". The method only returns the code; it does not
            // change Current.Language, so the caller decides whether and when to assign it.
            return Codes.Contains(sys) ? sys : "en";
        }

        /// <summary>Indexer binding: {Binding [Key], Source={x:Static p:Loc.Current}}.</summary>
        public string this[string key] { get { return T(key); } }
    }
}
