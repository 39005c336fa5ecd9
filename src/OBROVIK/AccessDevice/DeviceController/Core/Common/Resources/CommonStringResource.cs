/*
 * Exposes a fixed set of localized strings as static read-only properties, each of which fetches
 * the entry whose key matches its own name from one shared ResourceManager. The manager is built
 * on the first property read and cached in a static field, and it searches the assembly that
 * defines this class plus any satellite assemblies for the culture asked for. Every lookup passes
 * the static culture field, so setting Culture once redirects all later reads by every caller of
 * the class. Leaving that field null makes each read use the calling thread's CurrentUICulture. No
 * instance state is involved: callers read the properties directly and never need an object.
 */
namespace OBROVIK.AccessDevice.DeviceController.Core.Common.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class CommonStringResource {
        /// <summary>
        /// Holds the manager once the ResourceManager getter has built it. It is null until the
        /// first property read, and after that every lookup in the class goes through this one
        /// instance.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture handed to every GetString call below. It starts null, which makes
        /// ResourceManager use the current thread's CurrentUICulture. A non-null value pins all
        /// lookups to that culture and its fallback chain until it is assigned again.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// Stops code analysis rule CA1811 from flagging this constructor as uncalled. Being
        /// internal, it keeps code outside this assembly from creating instances, and since every
        /// member is static an instance would carry no data of its own.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CommonStringResource() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            // Builds the manager on first use rather than in a static initializer, so no resource
            // work happens until a string is actually requested.
            get {
                // ReferenceEquals is a plain null test that ignores any overloaded equality
                // operator. Once the field has been assigned, this branch is skipped and the
                // cached manager is returned.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name has to match the embedded resource's manifest name exactly,
                    // and it is a literal, so moving or renaming this class or its namespace does
                    // not change it. If nothing matches, lookups fail with
                    // MissingManifestResourceException when no resource set can be found. The
                    // assembly comes from this type through reflection, so entries are read from
                    // the assembly that compiles this file and from its culture-specific
                    // satellites.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("OBROVIK.AccessDevice.DeviceController.CommonStringResource", global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(CommonStringResource)).Assembly);
                    // Building into a local first and then storing it means the field only ever
                    // holds null or a manager whose constructor has finished.
                    resourceMan = temp;
                }
                // Callers can use this manager directly for keys that have no property here. Such
                // lookups ignore the Culture field unless the caller passes it as well.
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                // Returns whatever was last assigned, including null. It does not report which
                // culture a lookup actually resolved to after fallback.
                return resourceCulture;
            }
            set {
                // Shared static state, so this assignment affects lookups from every thread and
                // every caller of the class, not just the code that sets it. Assigning null brings
                // back per-thread CurrentUICulture behaviour. Example: after a specific culture is
                // set here, reading cassette_1 returns that culture's text if a satellite provides
                // the key; otherwise it returns text from a parent culture or from the neutral
                // resources.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Like every property below, this returns ResourceManager.GetString for a key spelled
        /// exactly like the property name, using the Culture field as the culture. A key that is
        /// missing from every resource set gives null rather than an exception, so code that
        /// concatenates or formats the result must allow for null.
        /// </summary>
        public static string account {
            get {
                return ResourceManager.GetString("account", resourceCulture);
            }
        }
        
        public static string account_id {
            get {
                // account_id, account_name, account_status and the other account_ keys are
                // separate entries. Nothing derives one from another, so each needs its own line
                // in the resource file for every culture that should translate it.
                return ResourceManager.GetString("account_id", resourceCulture);
            }
        }
        
        public static string account_name {
            get {
                return ResourceManager.GetString("account_name", resourceCulture);
            }
        }
        
        public static string account_status {
            get {
                // account_status and account_status_int are distinct keys. The _int suffix belongs
                // to the key itself, and the value comes back as a string with no numeric parsing
                // here.
                return ResourceManager.GetString("account_status", resourceCulture);
            }
        }
        
        public static string account_status_int {
            get {
                return ResourceManager.GetString("account_status_int", resourceCulture);
            }
        }
        
        public static string account_subname {
            get {
                // account_subname is looked up on its own. If only account_name is translated for
                // a culture, this one falls back to the parent or neutral text independently.
                return ResourceManager.GetString("account_subname", resourceCulture);
            }
        }
        
        public static string add_paper {
            get {
                // add_paper and add_toner are independent keys. A culture can translate one and
                // fall back on the other without any error.
                return ResourceManager.GetString("add_paper", resourceCulture);
            }
        }
        
        public static string add_toner {
            get {
                return ResourceManager.GetString("add_toner", resourceCulture);
            }
        }
        
        public static string address_book {
            get {
                // Returned verbatim. ResourceManager throws InvalidOperationException if the entry
                // under this key exists but is not a string, so the resource file must store it as
                // text.
                return ResourceManager.GetString("address_book", resourceCulture);
            }
        }
        
        public static string asset_number {
            get {
                // asset_number and asset_number_s are two keys. The _s suffix is part of the
                // literal, and nothing here requires their values to be related.
                return ResourceManager.GetString("asset_number", resourceCulture);
            }
        }
        
        public static string asset_number_s {
            get {
                return ResourceManager.GetString("asset_number_s", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key contains three consecutive underscores and is matched literally. A resource
        /// entry spelled with fewer would not be found, and this property would then return null.
        /// </summary>
        public static string black___white {
            get {
                return ResourceManager.GetString("black___white", resourceCulture);
            }
        }
        
        public static string bond {
            get {
                // Lookups are case-sensitive because IgnoreCase is never set on the manager, so
                // this key must be lower case in the resource file as well.
                return ResourceManager.GetString("bond", resourceCulture);
            }
        }
        
        public static string brand_name {
            get {
                // brand_name and oem_brand_name are separate keys. Neither is consulted as a
                // fallback for the other.
                return ResourceManager.GetString("brand_name", resourceCulture);
            }
        }
        
        public static string bulk_feeder {
            get {
                // bulk_feeder, envelope_feeder and mp_tray are each read from their own entries.
                return ResourceManager.GetString("bulk_feeder", resourceCulture);
            }
        }
        
        public static string call_for_service {
            get {
                // Returned as stored, with no formatting applied. If a translation contains
                // placeholders, the caller has to fill them.
                return ResourceManager.GetString("call_for_service", resourceCulture);
            }
        }
        
        public static string cardstock {
            get {
                return ResourceManager.GetString("cardstock", resourceCulture);
            }
        }
        
        public static string cassette_1 {
            get {
                // cassette_1 to cassette_6 are six independent keys with no indexed accessor. Code
                // that picks a cassette by number has to map the number to one of these properties
                // itself, and a seventh would need both a new resource entry and a new property.
                return ResourceManager.GetString("cassette_1", resourceCulture);
            }
        }
        
        public static string cassette_2 {
            get {
                return ResourceManager.GetString("cassette_2", resourceCulture);
            }
        }
        
        public static string cassette_3 {
            get {
                return ResourceManager.GetString("cassette_3", resourceCulture);
            }
        }
        
        public static string cassette_4 {
            get {
                return ResourceManager.GetString("cassette_4", resourceCulture);
            }
        }
        
        public static string cassette_5 {
            get {
                return ResourceManager.GetString("cassette_5", resourceCulture);
            }
        }
        
        public static string cassette_6 {
            get {
                // The last property in the cassette_ series. default_cassette is a separate key
                // and is not derived from any numbered one.
                return ResourceManager.GetString("cassette_6", resourceCulture);
            }
        }
        
        public static string charset_A1 {
            get {
                // The charset_ entries come in series A1 to A8, N1 to N2 and U1, each a separate
                // key. The returned text is neither interpreted nor validated here.
                return ResourceManager.GetString("charset_A1", resourceCulture);
            }
        }
        
        public static string charset_A2 {
            get {
                return ResourceManager.GetString("charset_A2", resourceCulture);
            }
        }
        
        public static string charset_A3 {
            get {
                return ResourceManager.GetString("charset_A3", resourceCulture);
            }
        }
        
        public static string charset_A4 {
            get {
                return ResourceManager.GetString("charset_A4", resourceCulture);
            }
        }
        
        public static string charset_A5 {
            get {
                return ResourceManager.GetString("charset_A5", resourceCulture);
            }
        }
        
        public static string charset_A6 {
            get {
                return ResourceManager.GetString("charset_A6", resourceCulture);
            }
        }
        
        public static string charset_A7 {
            get {
                return ResourceManager.GetString("charset_A7", resourceCulture);
            }
        }
        
        public static string charset_A8 {
            get {
                return ResourceManager.GetString("charset_A8", resourceCulture);
            }
        }
        
        public static string charset_N1 {
            get {
                // charset_N1 and charset_N2 follow the same pattern: one literal key per property,
                // with no shared lookup.
                return ResourceManager.GetString("charset_N1", resourceCulture);
            }
        }
        
        public static string charset_N2 {
            get {
                return ResourceManager.GetString("charset_N2", resourceCulture);
            }
        }
        
        public static string charset_U1 {
            get {
                // charset_U1 is the only entry in its series.
                return ResourceManager.GetString("charset_U1", resourceCulture);
            }
        }
        
        public static string close {
            get {
                // Like the other single-word keys, close is matched exactly as written, so casing
                // or spacing changes in the resource file would break the lookup.
                return ResourceManager.GetString("close", resourceCulture);
            }
        }
        
        public static string color {
            get {
                // color, color_mono and color_paper are three distinct keys. The shared prefix
                // plays no part in the lookup.
                return ResourceManager.GetString("color", resourceCulture);
            }
        }
        
        public static string color_mono {
            get {
                return ResourceManager.GetString("color_mono", resourceCulture);
            }
        }
        
        public static string color_paper {
            get {
                return ResourceManager.GetString("color_paper", resourceCulture);
            }
        }
        
        public static string configuring {
            get {
                // configuring, printing, ready, updated and upgrading are separate keys, each
                // resolved on its own culture fallback path.
                return ResourceManager.GetString("configuring", resourceCulture);
            }
        }
        
        public static string copy_fullcolor {
            get {
                // copy_fullcolor and its _level1 to _level3 variants are four separate entries.
                // The level number is part of the key and is not computed.
                return ResourceManager.GetString("copy_fullcolor", resourceCulture);
            }
        }
        
        public static string copy_fullcolor_level1 {
            get {
                return ResourceManager.GetString("copy_fullcolor_level1", resourceCulture);
            }
        }
        
        public static string copy_fullcolor_level2 {
            get {
                return ResourceManager.GetString("copy_fullcolor_level2", resourceCulture);
            }
        }
        
        public static string copy_fullcolor_level3 {
            get {
                return ResourceManager.GetString("copy_fullcolor_level3", resourceCulture);
            }
        }
        
        public static string copy_monocolor {
            get {
                // copy_monocolor and copy_singlecolor are different keys even though they sit next
                // to each other.
                return ResourceManager.GetString("copy_monocolor", resourceCulture);
            }
        }
        
        public static string copy_singlecolor {
            get {
                return ResourceManager.GetString("copy_singlecolor", resourceCulture);
            }
        }
        
        public static string copy_total {
            get {
                // copy_total is read independently of the copy_ entries above. Nothing here sums
                // or combines their values.
                return ResourceManager.GetString("copy_total", resourceCulture);
            }
        }
        
        public static string copyFullColorR {
            get {
                // copyFullColorR keeps camel case in both the property and the key. Because
                // matching is case-sensitive, the resource file has to use the same capitals.
                // Renaming only the property keeps the lookup working, but renaming only the key
                // makes it return null.
                return ResourceManager.GetString("copyFullColorR", resourceCulture);
            }
        }
        
        public static string copySinglecolorR {
            get {
                // copySinglecolorR spells colour with a lower-case c, unlike copyFullColorR, and
                // the resource key has to match that exact spelling.
                return ResourceManager.GetString("copySinglecolorR", resourceCulture);
            }
        }
        
        public static string copyTotalR {
            get {
                return ResourceManager.GetString("copyTotalR", resourceCulture);
            }
        }
        
        public static string cover_open {
            get {
                return ResourceManager.GetString("cover_open", resourceCulture);
            }
        }
        
        public static string custom_1 {
            get {
                // custom_1 to custom_8 are eight separate keys with the number baked into each
                // literal. None of them falls back to another.
                return ResourceManager.GetString("custom_1", resourceCulture);
            }
        }
        
        public static string custom_2 {
            get {
                return ResourceManager.GetString("custom_2", resourceCulture);
            }
        }
        
        public static string custom_3 {
            get {
                return ResourceManager.GetString("custom_3", resourceCulture);
            }
        }
        
        public static string custom_4 {
            get {
                return ResourceManager.GetString("custom_4", resourceCulture);
            }
        }
        
        public static string custom_5 {
            get {
                return ResourceManager.GetString("custom_5", resourceCulture);
            }
        }
        
        public static string custom_6 {
            get {
                return ResourceManager.GetString("custom_6", resourceCulture);
            }
        }
        
        public static string custom_7 {
            get {
                return ResourceManager.GetString("custom_7", resourceCulture);
            }
        }
        
        public static string custom_8 {
            get {
                return ResourceManager.GetString("custom_8", resourceCulture);
            }
        }
        
        public static string default_cassette {
            get {
                return ResourceManager.GetString("default_cassette", resourceCulture);
            }
        }
        
        public static string default_text {
            get {
                // default_text is an ordinary entry. The default in its name has no effect on how
                // ResourceManager resolves it.
                return ResourceManager.GetString("default_text", resourceCulture);
            }
        }
        
        public static string description {
            get {
                // description, device, device_address and device_status are resolved one by one. A
                // culture missing one of them still translates the others.
                return ResourceManager.GetString("description", resourceCulture);
            }
        }
        
        public static string device {
            get {
                return ResourceManager.GetString("device", resourceCulture);
            }
        }
        
        public static string device_address {
            get {
                return ResourceManager.GetString("device_address", resourceCulture);
            }
        }
        
        public static string device_status {
            get {
                return ResourceManager.GetString("device_status", resourceCulture);
            }
        }
        
        public static string display_name {
            get {
                return ResourceManager.GetString("display_name", resourceCulture);
            }
        }
        
        public static string document_box {
            get {
                return ResourceManager.GetString("document_box", resourceCulture);
            }
        }
        
        public static string duplexer {
            get {
                return ResourceManager.GetString("duplexer", resourceCulture);
            }
        }
        
        public static string empty {
            get {
                // empty and not_empty are two independent keys, so one does not have to be the
                // negation of the other's text in any culture.
                return ResourceManager.GetString("empty", resourceCulture);
            }
        }
        
        public static string envelope {
            get {
                return ResourceManager.GetString("envelope", resourceCulture);
            }
        }
        
        public static string envelope_feeder {
            get {
                return ResourceManager.GetString("envelope_feeder", resourceCulture);
            }
        }
        
        public static string error_code {
            get {
                // error_code is returned as a label string only. No code value passes through this
                // class.
                return ResourceManager.GetString("error_code", resourceCulture);
            }
        }
        
        public static string fax {
            get {
                // fax, fax_receive and the fax_transmission_ entries are separate keys, each
                // needing its own resource line.
                return ResourceManager.GetString("fax", resourceCulture);
            }
        }
        
        public static string fax_receive {
            get {
                return ResourceManager.GetString("fax_receive", resourceCulture);
            }
        }
        
        public static string fax_transmission_pages {
            get {
                return ResourceManager.GetString("fax_transmission_pages", resourceCulture);
            }
        }
        
        public static string fax_transmission_time {
            get {
                return ResourceManager.GetString("fax_transmission_time", resourceCulture);
            }
        }
        
        public static string fAXTransmissionR {
            get {
                // The key starts with lower-case f and has FAX in capitals. Both the property name
                // and the literal keep that spelling, and lookup is case-sensitive.
                return ResourceManager.GetString("fAXTransmissionR", resourceCulture);
            }
        }
        
        public static string fAXTransmissionPortR {
            get {
                // fAXTransmissionPortR is a different key from fAXTransmissionR. The shared prefix
                // does not make one a fallback for the other.
                return ResourceManager.GetString("fAXTransmissionPortR", resourceCulture);
            }
        }
        
        public static string firmware_engine {
            get {
                // The firmware_ series, from engine through system, is made up of independent
                // keys. firmware_fax and firmware_fax_2 differ only by the _2 suffix in the
                // literal.
                return ResourceManager.GetString("firmware_engine", resourceCulture);
            }
        }
        
        public static string firmware_fax {
            get {
                return ResourceManager.GetString("firmware_fax", resourceCulture);
            }
        }
        
        public static string firmware_fax_2 {
            get {
                return ResourceManager.GetString("firmware_fax_2", resourceCulture);
            }
        }
        
        public static string firmware_nic {
            get {
                return ResourceManager.GetString("firmware_nic", resourceCulture);
            }
        }
        
        public static string firmware_panel {
            get {
                return ResourceManager.GetString("firmware_panel", resourceCulture);
            }
        }
        
        public static string firmware_panel_browser {
            get {
                // firmware_panel_browser is its own entry, not a variant of firmware_panel.
                return ResourceManager.GetString("firmware_panel_browser", resourceCulture);
            }
        }
        
        public static string firmware_scanner {
            get {
                return ResourceManager.GetString("firmware_scanner", resourceCulture);
            }
        }
        
        public static string firmware_system {
            get {
                return ResourceManager.GetString("firmware_system", resourceCulture);
            }
        }
        
        public static string from_oem {
            get {
                // from_oem is looked up like any other key, and its value is not checked against
                // oem_brand_name.
                return ResourceManager.GetString("from_oem", resourceCulture);
            }
        }
        
        public static string gb {
            get {
                // gb, kb and mb are short separate keys, each returned as stored.
                return ResourceManager.GetString("gb", resourceCulture);
            }
        }
        
        public static string help_path {
            get {
                // help_path and help_path_oem are read as plain strings. Nothing here checks that
                // the values point anywhere.
                return ResourceManager.GetString("help_path", resourceCulture);
            }
        }
        
        public static string help_path_oem {
            get {
                return ResourceManager.GetString("help_path_oem", resourceCulture);
            }
        }
        
        public static string high_quality {
            get {
                return ResourceManager.GetString("high_quality", resourceCulture);
            }
        }
        
        public static string host {
            get {
                // host and host_name are distinct keys.
                return ResourceManager.GetString("host", resourceCulture);
            }
        }
        
        public static string host_name {
            get {
                return ResourceManager.GetString("host_name", resourceCulture);
            }
        }
        
        public static string hypas_emb_api {
            get {
                // hypas_emb_api is used as the key exactly as spelled.
                return ResourceManager.GetString("hypas_emb_api", resourceCulture);
            }
        }
        
        public static string index_tab_dividers {
            get {
                return ResourceManager.GetString("index_tab_dividers", resourceCulture);
            }
        }
        
        public static string ip_address {
            get {
                // ip_address and ip_address_for_sorting are separate entries, and the suffix does
                // not change how the lookup works.
                return ResourceManager.GetString("ip_address", resourceCulture);
            }
        }
        
        public static string ip_address_for_sorting {
            get {
                return ResourceManager.GetString("ip_address_for_sorting", resourceCulture);
            }
        }
        
        public static string job_log {
            get {
                // job_log and support_job_log are unrelated as far as this lookup is concerned.
                return ResourceManager.GetString("job_log", resourceCulture);
            }
        }
        
        public static string kb {
            get {
                return ResourceManager.GetString("kb", resourceCulture);
            }
        }
        
        public static string jalrovik {
            get {
                // jalrovik is looked up under that exact literal, like every other key.
                return ResourceManager.GetString("jalrovik", resourceCulture);
            }
        }
        
        public static string label {
            get {
                return ResourceManager.GetString("label", resourceCulture);
            }
        }
        
        public static string letterhead {
            get {
                return ResourceManager.GetString("letterhead", resourceCulture);
            }
        }
        
        public static string low_paper {
            get {
                // low_paper and low_toner are independent keys. A culture missing one still
                // returns its translation of the other.
                return ResourceManager.GetString("low_paper", resourceCulture);
            }
        }
        
        public static string low_toner {
            get {
                return ResourceManager.GetString("low_toner", resourceCulture);
            }
        }
        
        public static string mac_address {
            get {
                // mac_address and mac_address_s are two keys, with the _s suffix part of the
                // literal, just as for asset_number_s.
                return ResourceManager.GetString("mac_address", resourceCulture);
            }
        }
        
        public static string mac_address_s {
            get {
                return ResourceManager.GetString("mac_address_s", resourceCulture);
            }
        }
        
        public static string mb {
            get {
                return ResourceManager.GetString("mb", resourceCulture);
            }
        }
        
        public static string model_name {
            get {
                // model_name, serial_number and the other identifying labels are plain entries
                // with no formatting.
                return ResourceManager.GetString("model_name", resourceCulture);
            }
        }
        
        public static string monochrome {
            get {
                return ResourceManager.GetString("monochrome", resourceCulture);
            }
        }
        
        public static string mp_tray {
            get {
                // mp_tray and multi_purpose_tray are different keys, and neither is substituted
                // for the other when one is missing.
                return ResourceManager.GetString("mp_tray", resourceCulture);
            }
        }
        
        public static string msg_invalid_chars {
            get {
                // The msg_ keys return message text unformatted. If a translation contains
                // placeholders, filling them is left to the caller.
                return ResourceManager.GetString("msg_invalid_chars", resourceCulture);
            }
        }
        
        public static string msg_invalid_field {
            get {
                return ResourceManager.GetString("msg_invalid_field", resourceCulture);
            }
        }
        
        public static string msg_invalid_inputs {
            get {
                return ResourceManager.GetString("msg_invalid_inputs", resourceCulture);
            }
        }
        
        public static string msg_name_blank {
            get {
                // msg_name_blank is the last of the msg_ entries. Like the rest, it yields null if
                // no resource set has the key.
                return ResourceManager.GetString("msg_name_blank", resourceCulture);
            }
        }
        
        public static string multi_purpose_tray {
            get {
                return ResourceManager.GetString("multi_purpose_tray", resourceCulture);
            }
        }
        
        public static string name {
            get {
                // name and display_name are separate keys.
                return ResourceManager.GetString("name", resourceCulture);
            }
        }
        
        public static string needs_attention {
            get {
                // needs_attention, not_connected and offline are resolved one by one through the
                // same culture fallback.
                return ResourceManager.GetString("needs_attention", resourceCulture);
            }
        }
        
        public static string no {
            get {
                // no and yes are independent keys, so each culture must supply both.
                return ResourceManager.GetString("no", resourceCulture);
            }
        }
        
        public static string not_connected {
            get {
                return ResourceManager.GetString("not_connected", resourceCulture);
            }
        }
        
        public static string not_empty {
            get {
                return ResourceManager.GetString("not_empty", resourceCulture);
            }
        }
        
        public static string oem_brand_name {
            get {
                return ResourceManager.GetString("oem_brand_name", resourceCulture);
            }
        }
        
        public static string off {
            get {
                // off and on are separate entries.
                return ResourceManager.GetString("off", resourceCulture);
            }
        }
        
        public static string offline {
            get {
                return ResourceManager.GetString("offline", resourceCulture);
            }
        }
        
        public static string on {
            get {
                return ResourceManager.GetString("on", resourceCulture);
            }
        }
        
        public static string paper_jam {
            get {
                // paper_jam and cover_open are separate keys with no shared lookup.
                return ResourceManager.GetString("paper_jam", resourceCulture);
            }
        }
        
        public static string plain {
            get {
                // The media-type keys, such as plain, bond, cardstock, label, letterhead,
                // recycled, rough, thick, transparency and vellum, are each their own entry.
                return ResourceManager.GetString("plain", resourceCulture);
            }
        }
        
        public static string ppm {
            get {
                // ppm and print_speed are separate keys, and nothing here combines them into one
                // string.
                return ResourceManager.GetString("ppm", resourceCulture);
            }
        }
        
        public static string preprinted {
            get {
                return ResourceManager.GetString("preprinted", resourceCulture);
            }
        }
        
        public static string prepunched {
            get {
                return ResourceManager.GetString("prepunched", resourceCulture);
            }
        }
        
        public static string print_fullcolor {
            get {
                // print_fullcolor and _level1 to _level3 mirror the copy_fullcolor series, but the
                // keys are distinct, so translating one series does not translate the other.
                return ResourceManager.GetString("print_fullcolor", resourceCulture);
            }
        }
        
        public static string print_fullcolor_level1 {
            get {
                return ResourceManager.GetString("print_fullcolor_level1", resourceCulture);
            }
        }
        
        public static string print_fullcolor_level2 {
            get {
                return ResourceManager.GetString("print_fullcolor_level2", resourceCulture);
            }
        }
        
        public static string print_fullcolor_level3 {
            get {
                return ResourceManager.GetString("print_fullcolor_level3", resourceCulture);
            }
        }
        
        public static string print_monocolor {
            get {
                return ResourceManager.GetString("print_monocolor", resourceCulture);
            }
        }
        
        public static string print_singlecolor {
            get {
                return ResourceManager.GetString("print_singlecolor", resourceCulture);
            }
        }
        
        public static string print_speed {
            get {
                return ResourceManager.GetString("print_speed", resourceCulture);
            }
        }
        
        public static string print_total {
            get {
                // print_total is a different key from printed_page_total and printTotalR.
                return ResourceManager.GetString("print_total", resourceCulture);
            }
        }
        
        public static string printed_page_copier {
            get {
                // The printed_page_ series, from copier through total, is made up of independent
                // entries read verbatim.
                return ResourceManager.GetString("printed_page_copier", resourceCulture);
            }
        }
        
        public static string printed_page_duplex {
            get {
                return ResourceManager.GetString("printed_page_duplex", resourceCulture);
            }
        }
        
        public static string printed_page_fax {
            get {
                return ResourceManager.GetString("printed_page_fax", resourceCulture);
            }
        }
        
        public static string printed_page_full_color {
            get {
                return ResourceManager.GetString("printed_page_full_color", resourceCulture);
            }
        }
        
        public static string printed_page_full_color1 {
            get {
                // printed_page_full_color1 to _color3 put the digit directly after color with no
                // underscore, unlike the _level suffix elsewhere. The literal must match the
                // resource file exactly.
                return ResourceManager.GetString("printed_page_full_color1", resourceCulture);
            }
        }
        
        public static string printed_page_full_color2 {
            get {
                return ResourceManager.GetString("printed_page_full_color2", resourceCulture);
            }
        }
        
        public static string printed_page_full_color3 {
            get {
                return ResourceManager.GetString("printed_page_full_color3", resourceCulture);
            }
        }
        
        public static string printed_page_monochrome {
            get {
                return ResourceManager.GetString("printed_page_monochrome", resourceCulture);
            }
        }
        
        public static string printed_page_printer {
            get {
                return ResourceManager.GetString("printed_page_printer", resourceCulture);
            }
        }
        
        public static string printed_page_single_color {
            get {
                return ResourceManager.GetString("printed_page_single_color", resourceCulture);
            }
        }
        
        public static string printed_page_total {
            get {
                return ResourceManager.GetString("printed_page_total", resourceCulture);
            }
        }
        
        public static string printed_page_total_s {
            get {
                // printed_page_total_s is its own entry, separate from printed_page_total.
                return ResourceManager.GetString("printed_page_total_s", resourceCulture);
            }
        }
        
        public static string printerFullColorR {
            get {
                // printerFullColorR and printFullColorR differ only by er. Both keys are matched
                // case-sensitively and separately.
                return ResourceManager.GetString("printerFullColorR", resourceCulture);
            }
        }
        
        public static string printFullColorR {
            get {
                return ResourceManager.GetString("printFullColorR", resourceCulture);
            }
        }
        
        public static string printing {
            get {
                return ResourceManager.GetString("printing", resourceCulture);
            }
        }
        
        public static string printSingleColorR {
            get {
                // printSingleColorR has a capital C, while copySinglecolorR uses a lower-case c.
                // Each literal must match its resource key.
                return ResourceManager.GetString("printSingleColorR", resourceCulture);
            }
        }
        
        public static string printTotalR {
            get {
                return ResourceManager.GetString("printTotalR", resourceCulture);
            }
        }
        
        public static string punch {
            get {
                // punch, stapler and duplexer are device-part keys, each read independently from
                // the matching support_ entries.
                return ResourceManager.GetString("punch", resourceCulture);
            }
        }
        
        public static string ram {
            get {
                // ram and total_memory are distinct keys.
                return ResourceManager.GetString("ram", resourceCulture);
            }
        }
        
        public static string ready {
            get {
                return ResourceManager.GetString("ready", resourceCulture);
            }
        }
        
        public static string recycled {
            get {
                return ResourceManager.GetString("recycled", resourceCulture);
            }
        }
        
        public static string replace_mk {
            get {
                // replace_mk is used exactly as spelled.
                return ResourceManager.GetString("replace_mk", resourceCulture);
            }
        }
        
        public static string rough {
            get {
                return ResourceManager.GetString("rough", resourceCulture);
            }
        }
        
        public static string scan_copy {
            get {
                // The scan_ entries for copy, fax, other and total are separate from the
                // scanned_page_ entries and from scanOtherR and scanTotalR.
                return ResourceManager.GetString("scan_copy", resourceCulture);
            }
        }
        
        public static string scan_fax {
            get {
                return ResourceManager.GetString("scan_fax", resourceCulture);
            }
        }
        
        public static string scan_other {
            get {
                return ResourceManager.GetString("scan_other", resourceCulture);
            }
        }
        
        public static string scan_total {
            get {
                return ResourceManager.GetString("scan_total", resourceCulture);
            }
        }
        
        public static string scanned_page_copier {
            get {
                // The scanned_page_ series works like printed_page_: one literal key per property,
                // with scanned_page_total_s as a separate entry.
                return ResourceManager.GetString("scanned_page_copier", resourceCulture);
            }
        }
        
        public static string scanned_page_fax {
            get {
                return ResourceManager.GetString("scanned_page_fax", resourceCulture);
            }
        }
        
        public static string scanned_page_other {
            get {
                return ResourceManager.GetString("scanned_page_other", resourceCulture);
            }
        }
        
        public static string scanned_page_total {
            get {
                return ResourceManager.GetString("scanned_page_total", resourceCulture);
            }
        }
        
        public static string scanned_page_total_s {
            get {
                return ResourceManager.GetString("scanned_page_total_s", resourceCulture);
            }
        }
        
        public static string scanner {
            get {
                return ResourceManager.GetString("scanner", resourceCulture);
            }
        }
        
        public static string scanOtherR {
            get {
                // scanOtherR and scanTotalR use camel case, and lookup is case-sensitive.
                return ResourceManager.GetString("scanOtherR", resourceCulture);
            }
        }
        
        public static string scanTotalR {
            get {
                return ResourceManager.GetString("scanTotalR", resourceCulture);
            }
        }
        
        public static string serial_number {
            get {
                return ResourceManager.GetString("serial_number", resourceCulture);
            }
        }
        
        public static string stapler {
            get {
                return ResourceManager.GetString("stapler", resourceCulture);
            }
        }
        
        public static string supply {
            get {
                // supply is an ordinary key, unrelated to the toner_level_ entries.
                return ResourceManager.GetString("supply", resourceCulture);
            }
        }
        
        public static string support_address_book {
            get {
                // The support_ keys, from address_book through virtual_mailbox, each need their
                // own resource line. None falls back to the matching key without the prefix, such
                // as address_book.
                return ResourceManager.GetString("support_address_book", resourceCulture);
            }
        }
        
        public static string support_authentication_settings {
            get {
                return ResourceManager.GetString("support_authentication_settings", resourceCulture);
            }
        }
        
        public static string support_document_box {
            get {
                return ResourceManager.GetString("support_document_box", resourceCulture);
            }
        }
        
        public static string support_duplexer {
            get {
                return ResourceManager.GetString("support_duplexer", resourceCulture);
            }
        }
        
        public static string support_fax {
            get {
                return ResourceManager.GetString("support_fax", resourceCulture);
            }
        }
        
        public static string support_hard_disk {
            get {
                return ResourceManager.GetString("support_hard_disk", resourceCulture);
            }
        }
        
        public static string support_job_log {
            get {
                return ResourceManager.GetString("support_job_log", resourceCulture);
            }
        }
        
        public static string support_network_groups {
            get {
                return ResourceManager.GetString("support_network_groups", resourceCulture);
            }
        }
        
        public static string support_punch {
            get {
                return ResourceManager.GetString("support_punch", resourceCulture);
            }
        }
        
        public static string support_scanner {
            get {
                return ResourceManager.GetString("support_scanner", resourceCulture);
            }
        }
        
        public static string support_staple {
            get {
                return ResourceManager.GetString("support_staple", resourceCulture);
            }
        }
        
        public static string support_user_list {
            get {
                return ResourceManager.GetString("support_user_list", resourceCulture);
            }
        }
        
        public static string support_virtual_mailbox {
            get {
                return ResourceManager.GetString("support_virtual_mailbox", resourceCulture);
            }
        }
        
        public static string sys_location {
            get {
                // sys_location and sys_location_full differ from syslocation and syslocation_full
                // only by the underscore. All four are distinct keys, and a lookup for one never
                // returns another.
                return ResourceManager.GetString("sys_location", resourceCulture);
            }
        }
        
        public static string sys_location_full {
            get {
                return ResourceManager.GetString("sys_location_full", resourceCulture);
            }
        }
        
        public static string syslocation {
            get {
                return ResourceManager.GetString("syslocation", resourceCulture);
            }
        }
        
        public static string syslocation_full {
            get {
                // syslocation_full closes that group of four spellings.
                return ResourceManager.GetString("syslocation_full", resourceCulture);
            }
        }
        
        public static string thick {
            get {
                return ResourceManager.GetString("thick", resourceCulture);
            }
        }
        
        public static string toner_level {
            get {
                // toner_level and the black, cyan, magenta and yellow variants are five
                // independent keys. Nothing maps a colour value to a property here.
                return ResourceManager.GetString("toner_level", resourceCulture);
            }
        }
        
        public static string toner_level_black {
            get {
                return ResourceManager.GetString("toner_level_black", resourceCulture);
            }
        }
        
        public static string toner_level_cyan {
            get {
                return ResourceManager.GetString("toner_level_cyan", resourceCulture);
            }
        }
        
        public static string toner_level_magenta {
            get {
                return ResourceManager.GetString("toner_level_magenta", resourceCulture);
            }
        }
        
        public static string toner_level_yellow {
            get {
                return ResourceManager.GetString("toner_level_yellow", resourceCulture);
            }
        }
        
        public static string Total {
            get {
                // Total starts with a capital T and is matched case-sensitively, so a lower-case
                // total entry in the resource file would not be found.
                return ResourceManager.GetString("Total", resourceCulture);
            }
        }
        
        public static string total_memory {
            get {
                return ResourceManager.GetString("total_memory", resourceCulture);
            }
        }
        
        public static string transparency {
            get {
                return ResourceManager.GetString("transparency", resourceCulture);
            }
        }
        
        public static string unknown {
            get {
                // unknown is looked up like the others. If the key is missing it returns null, not
                // any fallback text.
                return ResourceManager.GetString("unknown", resourceCulture);
            }
        }
        
        public static string updated {
            get {
                return ResourceManager.GetString("updated", resourceCulture);
            }
        }
        
        public static string upgrading {
            get {
                return ResourceManager.GetString("upgrading", resourceCulture);
            }
        }
        
        public static string user_list {
            get {
                // user_list and support_user_list are unrelated keys.
                return ResourceManager.GetString("user_list", resourceCulture);
            }
        }
        
        public static string vellum {
            get {
                return ResourceManager.GetString("vellum", resourceCulture);
            }
        }
        
        public static string yes {
            get {
                // Last entry in the class. A new string needs a resource entry and a property here
                // whose literal matches that entry's key exactly.
                return ResourceManager.GetString("yes", resourceCulture);
            }
        }
    }
}
