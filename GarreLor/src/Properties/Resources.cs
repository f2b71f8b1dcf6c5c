/*
 * Exposes the program's images as static Bitmap properties that all read from one embedded
 * resource set. The first read of ResourceManager builds a single System.Resources.ResourceManager
 * and keeps it in a static field. Every image property then calls GetBitmap with a fixed key
 * string, which asks that manager for the stored object and casts it to Bitmap. No getter keeps
 * the image it returns, so each property read goes back to the resource manager.
 */
namespace GarreLor.Properties
{
    /// <summary>
    /// The images of the application, read from the embedded resource GarreLor.Properties.Resources
    /// (Resources.resx). The angle01..angle24 pictures are read by name through ResourceManager. Art
    /// that could not be had is a blank placeholder image (Resources/placeholder.png).
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Null until the first read of ResourceManager; after that it holds the one manager that
        /// every image getter uses for the rest of the process.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Builds the manager lazily on first access and returns the cached instance on every later
        /// call, so GetBitmap never builds a manager itself.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The base name must match the manifest name of the embedded .resources data. A
                // mismatch does not fail here, because the constructor loads nothing; it fails at
                // the first GetObject with MissingManifestResourceException.
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("GarreLor.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// GetObject is called without a culture, so it looks up the name for the current UI
        /// culture and falls back to the neutral resources. A name with no entry gives null, and a
        /// null cast to Bitmap stays null, so that getter returns null instead of throwing. An
        /// entry that holds some other type makes the cast throw InvalidCastException.
        /// </summary>
        private static global::System.Drawing.Bitmap GetBitmap(string name)
        {
            return (global::System.Drawing.Bitmap)ResourceManager.GetObject(name);
        }

        /// <summary>
        /// In each getter the key string is written out separately from the property name. Renaming
        /// a property alone keeps it working, but the string must match a resx entry exactly, since
        /// lookups are case-sensitive unless IgnoreCase is set. The _selez and _unselez names come
        /// in pairs of the same stem.
        /// </summary>
        internal static global::System.Drawing.Bitmap art_lorratix2_selez { get { return GetBitmap("art_lorratix2_selez"); } }
        internal static global::System.Drawing.Bitmap art_lorratix2_unselez { get { return GetBitmap("art_lorratix2_unselez"); } }
        internal static global::System.Drawing.Bitmap art_tmdnano_12v_selez { get { return GetBitmap("art_tmdnano_12v_selez"); } }
        internal static global::System.Drawing.Bitmap art_tmdnano_12v_unselez { get { return GetBitmap("art_tmdnano_12v_unselez"); } }
        internal static global::System.Drawing.Bitmap art_tmdnano_24v_selez { get { return GetBitmap("art_tmdnano_24v_selez"); } }
        internal static global::System.Drawing.Bitmap art_tmdnano_24v_unselez { get { return GetBitmap("art_tmdnano_24v_unselez"); } }
        internal static global::System.Drawing.Bitmap axes { get { return GetBitmap("axes"); } }
        internal static global::System.Drawing.Bitmap bluetooth { get { return GetBitmap("bluetooth"); } }
        /// <summary>
        /// com_available and com_unavailable form a two-state pair. connection_ further down has
        /// four keys: available, check, notavailable and unknown.
        /// </summary>
        internal static global::System.Drawing.Bitmap com_available { get { return GetBitmap("com_available"); } }
        internal static global::System.Drawing.Bitmap com_unavailable { get { return GetBitmap("com_unavailable"); } }
        /// <summary>
        /// The conf_ keys come in sets of one stem with _disabled, _enabled and _error. down, next
        /// and previous have only _disabled and _enabled, so no conf_down_error, conf_next_error or
        /// conf_previous_error key exists for a caller to build.
        /// </summary>
        internal static global::System.Drawing.Bitmap conf_checklist_disabled { get { return GetBitmap("conf_checklist_disabled"); } }
        internal static global::System.Drawing.Bitmap conf_checklist_enabled { get { return GetBitmap("conf_checklist_enabled"); } }
        internal static global::System.Drawing.Bitmap conf_checklist_error { get { return GetBitmap("conf_checklist_error"); } }
        internal static global::System.Drawing.Bitmap conf_diagnosis_disabled { get { return GetBitmap("conf_diagnosis_disabled"); } }
        internal static global::System.Drawing.Bitmap conf_diagnosis_enabled { get { return GetBitmap("conf_diagnosis_enabled"); } }
        internal static global::System.Drawing.Bitmap conf_diagnosis_error { get { return GetBitmap("conf_diagnosis_error"); } }
        internal static global::System.Drawing.Bitmap conf_down_disabled { get { return GetBitmap("conf_down_disabled"); } }
        internal static global::System.Drawing.Bitmap conf_down_enabled { get { return GetBitmap("conf_down_enabled"); } }
        internal static global::System.Drawing.Bitmap conf_finish_disabled { get { return GetBitmap("conf_finish_disabled"); } }
        internal static global::System.Drawing.Bitmap conf_finish_enabled { get { return GetBitmap("conf_finish_enabled"); } }
        internal static global::System.Drawing.Bitmap conf_finish_error { get { return GetBitmap("conf_finish_error"); } }
        internal static global::System.Drawing.Bitmap conf_gps_disabled { get { return GetBitmap("conf_gps_disabled"); } }
        internal static global::System.Drawing.Bitmap conf_gps_enabled { get { return GetBitmap("conf_gps_enabled"); } }
        internal static global::System.Drawing.Bitmap conf_gps_error { get { return GetBitmap("conf_gps_error"); } }
        internal static global::System.Drawing.Bitmap conf_gsm_disabled { get { return GetBitmap("conf_gsm_disabled"); } }
        internal static global::System.Drawing.Bitmap conf_gsm_enabled { get { return GetBitmap("conf_gsm_enabled"); } }
        internal static global::System.Drawing.Bitmap conf_gsm_error { get { return GetBitmap("conf_gsm_error"); } }
        internal static global::System.Drawing.Bitmap conf_lorratix2_disabled { get { return GetBitmap("conf_lorratix2_disabled"); } }
        internal static global::System.Drawing.Bitmap conf_lorratix2_enabled { get { return GetBitmap("conf_lorratix2_enabled"); } }
        internal static global::System.Drawing.Bitmap conf_lorratix2_error { get { return GetBitmap("conf_lorratix2_error"); } }
        internal static global::System.Drawing.Bitmap conf_netbook_disabled { get { return GetBitmap("conf_netbook_disabled"); } }
        internal static global::System.Drawing.Bitmap conf_netbook_enabled { get { return GetBitmap("conf_netbook_enabled"); } }
        internal static global::System.Drawing.Bitmap conf_netbook_error { get { return GetBitmap("conf_netbook_error"); } }
        internal static global::System.Drawing.Bitmap conf_next_disabled { get { return GetBitmap("conf_next_disabled"); } }
        internal static global::System.Drawing.Bitmap conf_next_enabled { get { return GetBitmap("conf_next_enabled"); } }
        internal static global::System.Drawing.Bitmap conf_previous_disabled { get { return GetBitmap("conf_previous_disabled"); } }
        internal static global::System.Drawing.Bitmap conf_previous_enabled { get { return GetBitmap("conf_previous_enabled"); } }
        internal static global::System.Drawing.Bitmap conf_upload_data_disabled { get { return GetBitmap("conf_upload_data_disabled"); } }
        internal static global::System.Drawing.Bitmap conf_upload_data_enabled { get { return GetBitmap("conf_upload_data_enabled"); } }
        internal static global::System.Drawing.Bitmap conf_upload_data_error { get { return GetBitmap("conf_upload_data_error"); } }
        /// <summary>
        /// There are four connection_ keys, so code that picks one from a state needs a case for
        /// each of the four.
        /// </summary>
        internal static global::System.Drawing.Bitmap connection_available { get { return GetBitmap("connection_available"); } }
        internal static global::System.Drawing.Bitmap connection_check { get { return GetBitmap("connection_check"); } }
        internal static global::System.Drawing.Bitmap connection_notavailable { get { return GetBitmap("connection_notavailable"); } }
        internal static global::System.Drawing.Bitmap connection_unknown { get { return GetBitmap("connection_unknown"); } }
        /// <summary>
        /// Three cubes_ keys differ only by their colour suffix: green, red and yellow.
        /// </summary>
        internal static global::System.Drawing.Bitmap cubes_green { get { return GetBitmap("cubes_green"); } }
        internal static global::System.Drawing.Bitmap cubes_red { get { return GetBitmap("cubes_red"); } }
        internal static global::System.Drawing.Bitmap cubes_yellow { get { return GetBitmap("cubes_yellow"); } }
        internal static global::System.Drawing.Bitmap customer { get { return GetBitmap("customer"); } }
        internal static global::System.Drawing.Bitmap filtro { get { return GetBitmap("filtro"); } }
        internal static global::System.Drawing.Bitmap filtro_elimina { get { return GetBitmap("filtro_elimina"); } }
        /// <summary>
        /// Each flag key is "flag_" followed by a culture name with its hyphen turned into an
        /// underscore, so de-DE gives flag_de_DE. Only these six cultures have one. A name built
        /// for any other culture and passed to ResourceManager.GetObject returns null.
        /// </summary>
        internal static global::System.Drawing.Bitmap flag_de_DE { get { return GetBitmap("flag_de_DE"); } }
        internal static global::System.Drawing.Bitmap flag_en_GB { get { return GetBitmap("flag_en_GB"); } }
        internal static global::System.Drawing.Bitmap flag_es_ES { get { return GetBitmap("flag_es_ES"); } }
        internal static global::System.Drawing.Bitmap flag_fr_FR { get { return GetBitmap("flag_fr_FR"); } }
        internal static global::System.Drawing.Bitmap flag_it_IT { get { return GetBitmap("flag_it_IT"); } }
        internal static global::System.Drawing.Bitmap flag_ro_RO { get { return GetBitmap("flag_ro_RO"); } }
        /// <summary>
        /// items_collapse and items_expand form a pair of the same stem.
        /// </summary>
        internal static global::System.Drawing.Bitmap items_collapse { get { return GetBitmap("items_collapse"); } }
        internal static global::System.Drawing.Bitmap items_expand { get { return GetBitmap("items_expand"); } }
        /// <summary>
        /// The kit_ keys pair _selez with _unselez per stem: badge, bloccomotore, senstemp, tastnum
        /// and trfid. kit_badges_selez, with the plural stem, has no _unselez key beside it.
        /// </summary>
        internal static global::System.Drawing.Bitmap kit_badge_selez { get { return GetBitmap("kit_badge_selez"); } }
        internal static global::System.Drawing.Bitmap kit_badge_unselez { get { return GetBitmap("kit_badge_unselez"); } }
        internal static global::System.Drawing.Bitmap kit_badges_selez { get { return GetBitmap("kit_badges_selez"); } }
        internal static global::System.Drawing.Bitmap kit_bloccomotore_selez { get { return GetBitmap("kit_bloccomotore_selez"); } }
        internal static global::System.Drawing.Bitmap kit_bloccomotore_unselez { get { return GetBitmap("kit_bloccomotore_unselez"); } }
        internal static global::System.Drawing.Bitmap kit_senstemp_selez { get { return GetBitmap("kit_senstemp_selez"); } }
        internal static global::System.Drawing.Bitmap kit_senstemp_unselez { get { return GetBitmap("kit_senstemp_unselez"); } }
        internal static global::System.Drawing.Bitmap kit_tastnum_selez { get { return GetBitmap("kit_tastnum_selez"); } }
        internal static global::System.Drawing.Bitmap kit_tastnum_unselez { get { return GetBitmap("kit_tastnum_unselez"); } }
        internal static global::System.Drawing.Bitmap kit_trfid_selez { get { return GetBitmap("kit_trfid_selez"); } }
        internal static global::System.Drawing.Bitmap kit_trfid_unselez { get { return GetBitmap("kit_trfid_unselez"); } }
        /// <summary>
        /// The mbox_ keys are a separate family from the conf_ and kit_ ones, and they have no
        /// state suffixes. Each name, such as mbox_lorratix2 or mbox_tmdnano12v, is its own key.
        /// </summary>
        internal static global::System.Drawing.Bitmap mbox_critical { get { return GetBitmap("mbox_critical"); } }
        internal static global::System.Drawing.Bitmap mbox_gps { get { return GetBitmap("mbox_gps"); } }
        internal static global::System.Drawing.Bitmap mbox_hourglass { get { return GetBitmap("mbox_hourglass"); } }
        internal static global::System.Drawing.Bitmap mbox_info { get { return GetBitmap("mbox_info"); } }
        internal static global::System.Drawing.Bitmap mbox_lorratix2 { get { return GetBitmap("mbox_lorratix2"); } }
        internal static global::System.Drawing.Bitmap mbox_lorratix2blink { get { return GetBitmap("mbox_lorratix2blink"); } }
        internal static global::System.Drawing.Bitmap mbox_question { get { return GetBitmap("mbox_question"); } }
        internal static global::System.Drawing.Bitmap mbox_running { get { return GetBitmap("mbox_running"); } }
        /// <summary>
        /// mbox_running_firstframe is a key distinct from mbox_running, so reading one never
        /// returns the other.
        /// </summary>
        internal static global::System.Drawing.Bitmap mbox_running_firstframe { get { return GetBitmap("mbox_running_firstframe"); } }
        internal static global::System.Drawing.Bitmap mbox_success { get { return GetBitmap("mbox_success"); } }
        internal static global::System.Drawing.Bitmap mbox_syncro { get { return GetBitmap("mbox_syncro"); } }
        internal static global::System.Drawing.Bitmap mbox_tmdnano12v { get { return GetBitmap("mbox_tmdnano12v"); } }
        internal static global::System.Drawing.Bitmap mbox_tmdnano24v { get { return GetBitmap("mbox_tmdnano24v"); } }
        internal static global::System.Drawing.Bitmap mbox_usbcable { get { return GetBitmap("mbox_usbcable"); } }
        internal static global::System.Drawing.Bitmap mbox_warning { get { return GetBitmap("mbox_warning"); } }
        internal static global::System.Drawing.Bitmap print { get { return GetBitmap("print"); } }
        /// <summary>
        /// Four silhouette_ keys share the _vertical suffix: agri, car, lighttruck and truck.
        /// </summary>
        internal static global::System.Drawing.Bitmap silhouette_agri_vertical { get { return GetBitmap("silhouette_agri_vertical"); } }
        internal static global::System.Drawing.Bitmap silhouette_car_vertical { get { return GetBitmap("silhouette_car_vertical"); } }
        internal static global::System.Drawing.Bitmap silhouette_lighttruck_vertical { get { return GetBitmap("silhouette_lighttruck_vertical"); } }
        internal static global::System.Drawing.Bitmap silhouette_truck_vertical { get { return GetBitmap("silhouette_truck_vertical"); } }
        /// <summary>
        /// sincronizzazione and mbox_syncro are two separate keys, and each returns whatever image
        /// is stored under it.
        /// </summary>
        internal static global::System.Drawing.Bitmap sincronizzazione { get { return GetBitmap("sincronizzazione"); } }
        internal static global::System.Drawing.Bitmap warning_32 { get { return GetBitmap("warning_32"); } }
        internal static global::System.Drawing.Bitmap warning_48 { get { return GetBitmap("warning_48"); } }
    }
}
