/*
 * Pairs each event-report option shown in the UI with its counterpart in a device mail-setting
 * entry, so values can be copied in either direction without naming each field. Each
 * PropertyMapper holds an integer id plus three getter/setter delegate pairs: one for the nullable
 * bool on EventReportItems, one for the ON_OFF_TYPE field on EVENT_MAIL_SETTING_ENTRY, and one for
 * that field's Specified flag. The static EVENT_REPORT_ITEM_PROPERTIES table lists eight such
 * mappings, one per event kind, for callers to loop over. Nothing here converts between bool? and
 * ON_OFF_TYPE; whoever calls the delegates must do that.
 */
using static OBROVIK.AccessDevice.DeviceController.KmwsDeviceController;
using OBROVIK.AccessDevice.DeviceController.Core;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using OBROVIK.AccessDevice.DeviceController.Types;
using System;
using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    public class PropertyMapper
    {
        /// <summary>
        /// Integer id tied to this mapping; the eight values in the table are distinct, so it can
        /// serve as a lookup key instead of array position.
        /// </summary>
        public int SupportedParametersPropertyId { get; set; }

        /// <summary>
        /// Reads and writes the UI-side option; being a bool?, it can also hold null, meaning no
        /// value, as well as true or false.
        /// </summary>
        public Func<EventReportItems, bool?> UIValueGetter { get; set; }
        public Action<EventReportItems, bool?> UIValueSetter { get; set; }

        /// <summary>
        /// Reads and writes the device-side ON_OFF_TYPE value; setting it does not by itself mark
        /// the field as present.
        /// </summary>
        public Func<EVENT_MAIL_SETTING_ENTRY, ON_OFF_TYPE> VOValueGetter { get; set; }
        public Action<EVENT_MAIL_SETTING_ENTRY, ON_OFF_TYPE> VOValueSetter { get; set; }

        /// <summary>
        /// Reads and writes the Specified flag paired with the value field; with
        /// XmlSerializer-generated SOAP types the value is only serialized when this flag is true,
        /// so a writer should set it together with VOValueSetter.
        /// </summary>
        public Func<EVENT_MAIL_SETTING_ENTRY, bool> IsSpecifiedGetter { get; set; }
        public Action<EVENT_MAIL_SETTING_ENTRY, bool> IsSpecifiedSetter { get; set; }

        /// <summary>
        /// Stores all seven arguments as given, with no null checks; a null delegate fails only
        /// when it is invoked.
        /// </summary>
        public PropertyMapper(
            int supportedParametersPropertyId,

            Func<EventReportItems, bool?> uiValueGetter,
            Action<EventReportItems, bool?> uiValueSetter,

            Func<EVENT_MAIL_SETTING_ENTRY, ON_OFF_TYPE> voValueGetter,
            Action<EVENT_MAIL_SETTING_ENTRY, ON_OFF_TYPE> voValueSetter,

            Func<EVENT_MAIL_SETTING_ENTRY, bool> isSpecifiedGetter,
            Action<EVENT_MAIL_SETTING_ENTRY, bool> isSpecifiedSetter)
        {
            this.SupportedParametersPropertyId = supportedParametersPropertyId;

            this.UIValueGetter = uiValueGetter;
            this.UIValueSetter = uiValueSetter;

            this.VOValueGetter = voValueGetter;
            this.VOValueSetter = voValueSetter;

            this.IsSpecifiedGetter = isSpecifiedGetter;
            this.IsSpecifiedSetter = isSpecifiedSetter;
        }

        /// <summary>
        /// Eight mappings, one per event kind; each entry's delegates name the same event on both
        /// sides, e.g. AddPaper with paper_empty_setting and paper_empty_settingSpecified. The ids
        /// cover 2107396 to 2107403 but are not in array order (2107398 comes before 2107397), so
        /// find an entry by id rather than by index.
        /// </summary>
        public static PropertyMapper[] EVENT_REPORT_ITEM_PROPERTIES = new PropertyMapper[] {

        new PropertyMapper(
            supportedParametersPropertyId: 2107396,
            uiValueGetter: eri => eri.AddPaper,
            uiValueSetter: (eri,v) => eri.AddPaper = v,

            voValueGetter: emse => emse.paper_empty_setting,
            voValueSetter: (emse, v) => emse.paper_empty_setting = v,

            isSpecifiedGetter: emse => emse.paper_empty_settingSpecified,
            isSpecifiedSetter: (emse, v) => emse.paper_empty_settingSpecified = v
        ),
        new PropertyMapper(
            supportedParametersPropertyId: 2107398,
            uiValueGetter: eri => eri.LowToner,
            uiValueSetter: (eri,v) => eri.LowToner = v,

            voValueGetter: emse => emse.toner_low_setting,
            voValueSetter: (emse, v) => emse.toner_low_setting = v,

            isSpecifiedGetter: emse => emse.toner_low_settingSpecified,
            isSpecifiedSetter: (emse, v) => emse.toner_low_settingSpecified = v
        ),
         new PropertyMapper(
            supportedParametersPropertyId: 2107397,
            uiValueGetter: eri => eri.AddToner,
            uiValueSetter: (eri,v) => eri.AddToner = v,

            voValueGetter: emse => emse.toner_empty_setting,
            voValueSetter: (emse, v) => emse.toner_empty_setting = v,

            isSpecifiedGetter: emse => emse.toner_empty_settingSpecified,
            isSpecifiedSetter: (emse, v) => emse.toner_empty_settingSpecified = v
        ),
        new PropertyMapper(
            supportedParametersPropertyId: 2107399,
            uiValueGetter: eri => eri.CoverOpen,
            uiValueSetter: (eri,v) => eri.CoverOpen = v,

            voValueGetter: emse => emse.cover_open_setting,
            voValueSetter: (emse, v) => emse.cover_open_setting = v,

            isSpecifiedGetter: emse => emse.cover_open_settingSpecified,
            isSpecifiedSetter: (emse, v) => emse.cover_open_settingSpecified = v
        ),
        new PropertyMapper(
            supportedParametersPropertyId: 2107400,
            uiValueGetter: eri => eri.PaperJam,
            uiValueSetter: (eri,v) => eri.PaperJam = v,

            voValueGetter: emse => emse.paper_jam_setting,
            voValueSetter: (emse, v) => emse.paper_jam_setting = v,

            isSpecifiedGetter: emse => emse.paper_jam_settingSpecified,
            isSpecifiedSetter: (emse, v) => emse.paper_jam_settingSpecified = v
        ),
        new PropertyMapper(
            supportedParametersPropertyId: 2107403,
            uiValueGetter: eri => eri.AllOtherErrors,
            uiValueSetter: (eri,v) => eri.AllOtherErrors = v,

            voValueGetter: emse => emse.other_errors_setting,
            voValueSetter: (emse, v) => emse.other_errors_setting = v,

            isSpecifiedGetter: emse => emse.other_errors_settingSpecified,
            isSpecifiedSetter: (emse, v) => emse.other_errors_settingSpecified = v
        ),

        new PropertyMapper(
            supportedParametersPropertyId: 2107402,
            uiValueGetter: eri => eri.AlmostFullWasteTonerBox,
            uiValueSetter: (eri,v) => eri.AlmostFullWasteTonerBox = v,

            voValueGetter: emse => emse.near_full_waste_toner,
            voValueSetter: (emse, v) => emse.near_full_waste_toner = v,

            isSpecifiedGetter: emse => emse.near_full_waste_tonerSpecified,
            isSpecifiedSetter: (emse, v) => emse.near_full_waste_tonerSpecified = v
        ),
        new PropertyMapper(
            supportedParametersPropertyId: 2107401,
            uiValueGetter: eri => eri.FullWasteTonerBox,
            uiValueSetter: (eri,v) => eri.FullWasteTonerBox = v,

            voValueGetter: emse => emse.full_waste_toner,
            voValueSetter: (emse, v) => emse.full_waste_toner = v,

            isSpecifiedGetter: emse => emse.full_waste_tonerSpecified,
            isSpecifiedSetter: (emse, v) => emse.full_waste_tonerSpecified = v
        ),
        };

    }
}
