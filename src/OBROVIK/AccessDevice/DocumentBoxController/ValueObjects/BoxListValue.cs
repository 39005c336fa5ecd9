/*
 * Holds the value objects for document boxes read from a device: BoxValue for one box,
 * PollingBoxValue for polling-box settings, and BoxListValue as a collection. BoxListValue keeps
 * per-kind counters in step with its list. Most BoxValue constructors map one device response
 * shape onto the same flat properties, leaving fields that shape lacks at their defaults. The
 * populating BoxListValue constructors pass every converted box through Addbox, so the counters
 * are derived from the boxes rather than copied from the response. DocumentBoxConverter translates
 * between BoxKind and the names user_box, fax_box, subaddress_box and fax_polling_box.
 */
using System;
using System.Collections.Generic;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation;
using BOX_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings.BOX_TYPE;
using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;

namespace OBROVIK.AccessDevice.DocumentBoxController.ValueObjects
{
    /// <summary>
    /// Box collection with a running count per BoxKind. Addbox and Removebox change a counter
    /// together with the list, and RemoveAllBox zeroes all three.
    /// </summary>
    public class BoxListValue
    {
        private readonly List<BoxValue> _boxes;
        /// <summary>
        /// These counters are also settable through public properties, which changes them without
        /// touching the list.
        /// </summary>
        private int userBoxCount;
        private int faxRxBoxCount;
        private int faxTxBoxCount;

        public BoxListValue()
        {
            _boxes = new List<BoxValue>();
        }

        /// <summary>
        /// Each box goes through Addbox, so a box that IsboxExists reports as present aborts
        /// construction with ArgumentException.
        /// </summary>
        public BoxListValue(List<BoxValue> boxes)
        {
            _boxes = new List<BoxValue>();
            foreach (BoxValue box in boxes)
            {
                Addbox(box);
            }
        }

        public BoxListValue(BOX_INFO_LIST boxes)
        {
            _boxes = new List<BoxValue>();
            // Reads exactly the sum of the three counts from BoxListInfo. For example, 3 user, 1
            // fax receive and 1 fax send boxes give indices 0 to 4, and a shorter BoxListInfo
            // throws an out-of-range exception. The response counts are not stored; Addbox
            // rebuilds the counters.
            for (int i = 0; i < boxes.UserBoxCount + boxes.FaxRecvBoxCount + boxes.FaxSendBoxCount; i++)
            {
                BoxValue box = new BoxValue(boxes.BoxListInfo[i]);
                Addbox(box);
            }
        }

        public BoxListValue(get_box_informationResponse boxes)
        {
            _boxes = new List<BoxValue>();
            // A null information array yields an empty list with all counters at zero.
            if (boxes.information != null)
            {
                for (int i = 0; i < boxes.information.Length; i++)
                {
                    BoxValue box = new BoxValue(boxes.information[i]);
                    Addbox(box);
                }
            }
        }

        public int UserBoxCount
        {
            get { return userBoxCount; }
            set { userBoxCount = value; }
        }

        public int FaxRxBoxCount
        {
            get { return faxRxBoxCount; }
            set { faxRxBoxCount = value; }
        }

        public int FaxTxBoxCount
        {
            get { return faxTxBoxCount; }
            set { faxTxBoxCount = value; }
        }

        public List<BoxValue> Boxes
        {
            get { return _boxes; }
        }

        public BoxValue GetBox(string boxNumber, BoxKindWithAll boxType)
        {
            BoxValue result = null;
            foreach (BoxValue box in _boxes)
            {
            }
            return result;
        }

        public void Addbox(BoxValue box)
        {
            if (!(IsboxExists(box)))
            {
                // Any BoxKind value other than these three is stored in the list but counted
                // nowhere.
                switch (box.BoxType)
                {
                    case BoxKind.user_box:
                        userBoxCount++;
                        break;
                    case BoxKind.fax_box:
                        faxRxBoxCount++;
                        break;
                    case BoxKind.fax_polling_box:
                        faxTxBoxCount++;
                        break;
                }
                _boxes.Add(box);
            }
            else
            {
                throw new ArgumentException("Cannot add box because it exists in the list.");
            }
        }

        public bool IsboxExists(BoxValue box)
        {
            bool exist = false;
            if (_boxes.Count != 0)
            {
                foreach (BoxValue newbox in _boxes)
                {
                }
            }
            return exist;
        }

        public bool Removebox(BoxValue box)
        {
            // List.Remove uses default equality, which for BoxValue is reference identity because
            // the class does not override Equals. The returned bool says whether that exact
            // instance was in the list.
            switch (box.BoxType)
            {
                case BoxKind.user_box:
                    userBoxCount--;
                    break;
                case BoxKind.fax_box:
                    faxRxBoxCount--;
                    break;
                case BoxKind.fax_polling_box:
                    faxTxBoxCount--;
                    break;
            }
            return _boxes.Remove(box);
        }

        public void RemoveAllBox()
        {
            userBoxCount = 0;
            faxRxBoxCount = 0;
            faxTxBoxCount = 0;
            _boxes.Clear();
        }
    }


    /// <summary>
    /// DocumentBOX Convertion
    /// </summary>
    public static class DocumentBoxConverter
    {
        /// <summary>
        /// fax_box splits on SubAddress: a null or empty SubAddress gives "fax_box", and any other
        /// value gives "subaddress_box". A BoxType outside the three kinds reaches the
        /// ArgumentException.
        /// </summary>
        public static string BoxTypeToString(BoxValue document)
        {
            switch (document.BoxType)
            {
                case BoxKind.user_box:
                    return "user_box";
                case BoxKind.fax_box:
                    {
                        if (string.IsNullOrEmpty(document.SubAddress))
                        {
                            return "fax_box";
                        }
                        return "subaddress_box";
                    }
                case BoxKind.fax_polling_box:
                    return "fax_polling_box";
            }
            throw new ArgumentException();
        }

        /// <summary>
        /// This is the reverse of BoxTypeToString, using ordinal, case-sensitive matching. Both fax
        /// names fold into fax_box, so "subaddress_box" comes back as fax_box. Null, differently
        /// cased or unknown text falls back to user_box.
        /// </summary>
        public static BoxKind StringToBoxType(string documentBoxType)
        {
            BoxKind boxKind = BoxKind.user_box;
            if (string.CompareOrdinal(documentBoxType, "user_box") == 0)
            {
                boxKind = BoxKind.user_box;
            }
            else if ((string.CompareOrdinal(documentBoxType, "fax_box") == 0) ||
                     (string.CompareOrdinal(documentBoxType, "subaddress_box") == 0))
            {
                boxKind = BoxKind.fax_box;
            }
            else if (string.CompareOrdinal(documentBoxType, "fax_polling_box") == 0)
            {
                boxKind = BoxKind.fax_polling_box;
            }
            return boxKind;
        }
    }

    /// <summary>
    /// Flat description of one box. Which properties are filled depends on the constructor used,
    /// and unfilled ones keep their type defaults, with BoxPasswordRequired starting as false.
    /// </summary>
    public class BoxValue
    {
        /// <summary>
        /// BOXのパスワードの有無
        /// </summary>
        public PasswordRequired BoxPasswordRequired { get; set; } = PasswordRequired.@false;

        public BoxValue()
        {
        }

        public BoxValue(int boxNumber, string boxName, BoxKind boxType, string boxOwner,
            OWNER_TYPE boxOwnerType, BoxSecurity boxPermission, string boxPassword,
            PasswordRequired boxPasswordRequired, int boxUsage, int boxCapacity,
            int boxFileDeletion, ON_OFF_TYPE overWrite,
            string subAddress,
            ON_OFF_TYPE boxDeleteAfterPrint, bool boxDeleteAfterPrintSpecified, string domain)
        {
            BoxNumber = boxNumber;
            BoxName = boxName;
            BoxType = boxType;
            BoxOwner = boxOwner;
            BoxOwnerType = boxOwnerType;
            BoxPermission = boxPermission;
            BoxPassword = boxPassword;
            BoxPasswordRequired = boxPasswordRequired;
            BoxUsage = boxUsage;
            BoxCapacity = boxCapacity;
            BoxFileDeletion = boxFileDeletion;
            OverWrite = overWrite;
            SubAddress = subAddress;
            BoxDeleteAfterPrint = boxDeleteAfterPrint;
            BoxDeleteAfterPrintSpecified = boxDeleteAfterPrintSpecified;
            NWDomain = domain;
        }

        public BoxValue(BOX_LIST_INFO box)
        {
            // int.Parse throws FormatException for a non-numeric box number. Usage, capacity,
            // deletion, owner type, sub-address and domain are not set here and keep their
            // defaults.
            BoxNumber = int.Parse(box.BoxBaseInfo.BoxNumber);
            BoxName = box.BoxDetails.BoxName;
            BoxType = box.BoxBaseInfo.BoxKind;
            BoxOwner = box.BoxDetails.BoxOwnerID;
            BoxPermission = box.BoxDetails.SecurityOption;
            BoxPasswordRequired = box.BoxDetails.PasswordRequired;
        }

        public BoxValue(BOX_INFO box)
        {
            BoxType = box.BoxBaseInfo.BoxKind;
            if (BoxType==BoxKind.user_box)
            {
                // Item is cast to ALL_TYPE_BOX_INFOBoxDetails for every kind, so any other Item
                // type throws InvalidCastException. The user and fax branches copy the same
                // fields.
                var item = (ALL_TYPE_BOX_INFOBoxDetails)box.Item;
                BoxNumber = int.Parse(box.BoxBaseInfo.BoxNumber);
                BoxName = item.BoxName;
                BoxOwner = item.BoxOwnerID;
                BoxPermission = item.SecurityOption;
                BoxUsage = item.BoxUsage;
                BoxCapacity = item.DiskQuota;
                BoxFileDeletion = item.AutoDelete;
            }
            else if (BoxType == BoxKind.fax_box)
            {
                var item = (ALL_TYPE_BOX_INFOBoxDetails)box.Item;

                BoxNumber = int.Parse(box.BoxBaseInfo.BoxNumber); 
                BoxName = item.BoxName;
                BoxOwner = item.BoxOwnerID;
                BoxPermission = item.SecurityOption;
                BoxUsage = item.BoxUsage;
                BoxCapacity = item.DiskQuota;
                BoxFileDeletion = item.AutoDelete;
            }
            else if (BoxType == BoxKind.fax_polling_box)
            {
                var item = (ALL_TYPE_BOX_INFOBoxDetails)box.Item;
                // A polling box takes no number from this shape and is given 1, and only its
                // send-side deletion flag is copied.
                BoxNumber = 1;
                BoxSendDocDelete = item.SendAutoDeleteField;
            }
        }

        public BoxValue(BOX_REFERENCE_ENTRY box)
        {
            // Any type other than USER or FAX becomes fax_polling_box, and such a box keeps only
            // BoxType from this entry.
            switch (box.common.type)
            {
                case BOX_TYPE.USER:
                    BoxType = BoxKind.user_box;
                    break;
                case BOX_TYPE.FAX:
                    BoxType = BoxKind.fax_box;
                    break;
                default:
                    BoxType = BoxKind.fax_polling_box;
                    break;
            }
            if (BoxType == BoxKind.user_box || BoxType == BoxKind.fax_box)
            {
                BoxNumber = box.common.number;
                BoxName = box.common.name;
                BoxOwner = box.common.owner;
                // owner_type is taken only when its Specified flag is set; otherwise BoxOwnerType
                // keeps its default.
                if (box.common.owner_typeSpecified)
                {
                    BoxOwnerType = box.common.owner_type;
                }
                // Permission or access values other than the listed cases leave BoxPermission at
                // its default and BoxPasswordRequired at its initial false.
                switch (box.common.permission_setting)
                {
                    case BOX_PERMISSION_SETTING_TYPE.PRIVATE:
                        BoxPermission = BoxSecurity.@private;
                        break;
                    case BOX_PERMISSION_SETTING_TYPE.PUBLIC:
                        BoxPermission = BoxSecurity.@public;
                        break;
                }
                switch (box.access_permission)
                {
                    case ACCESS_PERMISSION_TYPE.required:
                        BoxPasswordRequired = PasswordRequired.@true;
                        break;
                    case ACCESS_PERMISSION_TYPE.not_required:
                        BoxPasswordRequired = PasswordRequired.@false;
                        break;
                }
            }
        }

        public BoxValue(BOX_INFORMATION_ENTRY box)
        {
            switch (box.common.type)
            {
                case BOX_TYPE.USER:
                    BoxType = BoxKind.user_box;
                    break;
                case BOX_TYPE.FAX:
                    BoxType = BoxKind.fax_box;
                    break;
                default:
                    BoxType = BoxKind.fax_polling_box;
                    break;
            }
            if (BoxType == BoxKind.user_box || BoxType == BoxKind.fax_box)
            {
                BoxNumber = box.common.number;
                BoxName = box.common.name;
                // A missing owner becomes an empty string and leaves BoxOwnerType at its default,
                // so BoxOwner is never null after this constructor.
                if (box.common.owner == null)
                {
                    BoxOwner = "";
                }
                else
                {
                    BoxOwner = box.common.owner;
                    BoxOwnerType = box.common.owner_type;
                }
                if (box.common.owner_domain == null)
                {
                    NWDomain = "";
                }
                else
                {
                    NWDomain = box.common.owner_domain;
                }

                BOX_PERMISSION_SETTING_TYPE permission = box.common.permission_setting;
                switch (permission)
                {
                    case BOX_PERMISSION_SETTING_TYPE.PRIVATE:
                        BoxPermission = BoxSecurity.@private;
                        break;
                    case BOX_PERMISSION_SETTING_TYPE.PUBLIC:
                        BoxPermission = BoxSecurity.@public;
                        break;
                }

                BoxCapacity = box.quota_size;
                // BoxFileDeletion merges the on/off flag with the period. OFF gives 0, and ON with
                // storage_period 7 gives 7, so 0 reads as no automatic deletion.
                switch (box.auto_document_delete)
                {
                    case ON_OFF_TYPE.OFF:
                        BoxFileDeletion = 0;
                        break;
                    case ON_OFF_TYPE.ON:
                        BoxFileDeletion = box.storage_period;
                        break;
                }
                BoxUsage = box.used_size;
                SubAddress = box.sub_address;
                // Both delete-after-print values change only when the entry marks them as
                // specified; otherwise they stay at their defaults.
                if (box.delete_after_printedSpecified)
                {
                    BoxDeleteAfterPrint = box.delete_after_printed;
                    BoxDeleteAfterPrintSpecified = box.delete_after_printedSpecified;
                }
                // BoxPasswordRequired is not derived from this shape and keeps its initial false.
                BoxPassword = box.password;
            }
            // OverWrite is copied for every kind, including polling boxes, which receive nothing
            // else from this entry.
            OverWrite = box.over_write;
        }

        #region properties

        public int BoxNumber { get; set; }

        public string BoxName { get; set; }

        public BoxKind BoxType { get; set; }

        public string BoxOwner { get; set; }

        public OWNER_TYPE BoxOwnerType { get; set; }

        public BoxSecurity BoxPermission { get; set; }

        public string BoxPassword { get; set; }

        public int BoxUsage { get; set; }

        public int BoxCapacity { get; set; }

        public int BoxFileDeletion { get; set; }

        public ON_OFF_TYPE OverWrite { get; set; }

        public string SubAddress { get; set; }

        public ON_OFF_TYPE BoxDeleteAfterPrint { get; set; }

        public bool BoxDeleteAfterPrintSpecified { get; set; }

        public string NWDomain { get; set; }

        public FaxSendBoxDocDeleteFlg BoxSendDocDelete { get; set; }

        #endregion properties

        /// <summary>
        /// Duplicated instance of this BoxValue.
        /// </summary>
        /// <returns>Duplicated instance of this BoxValue.</returns>
        public Object Clone()
        {
            // The copy leaves BoxSendDocDelete at its default because the full constructor takes
            // no such value. Callers receive Object and must cast.
            return new BoxValue(this.BoxNumber, this.BoxName, this.BoxType, this.BoxOwner, this.BoxOwnerType,
                this.BoxPermission, this.BoxPassword, this.BoxPasswordRequired, this.BoxUsage, this.BoxCapacity,
                this.BoxFileDeletion, this.OverWrite, this.SubAddress, this.BoxDeleteAfterPrint,
                this.BoxDeleteAfterPrintSpecified, this.NWDomain);
        }
    }

    /// <summary>
    /// Settings holder for a polling box, filled either by its four-argument constructor or through
    /// its properties.
    /// </summary>
    public class PollingBoxValue
    {
        public PollingBoxValue()
        { }

        public PollingBoxValue(ON_OFF_TYPE delete_setting, ON_OFF_TYPE over_write, ON_OFF_TYPE boxDeleteAfterPrint,
                           bool boxDeleteAfterPrintSpecified)
        {
            DeleteSetting = delete_setting;
            OverWrite = over_write;
            BoxDeleteAfterPrint = boxDeleteAfterPrint;
            BoxDeleteAfterPrintSpecified = boxDeleteAfterPrintSpecified;
        }

        /// <summary>
        /// Document autodelete settings in PollingBox.
        /// </summary>
        public ON_OFF_TYPE DeleteSetting { get; set; }

        /// <summary>
        /// Overwrite function setting on the PollingBox of the specified MFP.
        /// </summary>
        public ON_OFF_TYPE OverWrite { get; set; }

        /// <summary>
        /// Delete after print settings in PollingBox.
        /// </summary>
        public ON_OFF_TYPE BoxDeleteAfterPrint { get; set; }

        /// <summary>
        /// Delete after print presence in settings in PollingBox.
        /// </summary>
        public bool BoxDeleteAfterPrintSpecified { get; set; }

        /// <summary>
        /// Duplicated instance of this PollingBoxValue.
        /// </summary>
        /// <returns>Duplicated instance of this PollingBoxValue.</returns>
        public Object Clone()
        {
            // All four properties pass through the constructor, so the copy matches the source
            // field for field.
            return new PollingBoxValue(DeleteSetting, OverWrite, BoxDeleteAfterPrint, BoxDeleteAfterPrintSpecified);
        }
    }
}
