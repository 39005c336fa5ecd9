/*
 * Converts document boxes in both directions between the device's box records (BoxValue,
 * PollingBoxValue) and the domain DocumentBox. Each reading method pairs with a writing method,
 * and both sides use the switch helpers at the end for box kind and owner type, and the shared
 * Encryptor for the password. A round trip is not exact: fax and sub-address boxes share one
 * device kind, Off and Local owner modes share one owner type, and null numbers are written as 0.
 * Unknown enum values stop a conversion with ArgumentException.
 */
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.DomainModel.DocumentBox.Enums;
using OBROVIK.Utility.DomainModel.Device;
using System;
using WDC = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement;
using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;
namespace OBROVIK.AccessDevice.DocumentBoxController.ValueObjects
{
    /// <summary>
    /// Holds no state apart from Encryptor, and every member is static.
    /// </summary>
    public static class ModelConverter
    {
        /// <summary>
        /// One shared encryptor. Passwords are held encrypted in the domain model and in plain text
        /// in the device format.
        /// </summary>
        private static readonly IEncryption Encryptor = EncryptWithRijndaelAlgorithm.Instance;

        /// <summary>
        /// isSubaddressSupported decides whether a fax box becomes SubAddress or FaxBox. An
        /// empty owner or domain becomes null. A capacity or lifetime of 0 becomes null, so 0 gives
        /// null and 500 gives 500. MustBeDeletedAfterPrint is null unless its Specified flag is
        /// set.
        /// </summary>
        public static OBROVIK.Utility.DomainModel.DocumentBox.DocumentBox BoxValueToDocumentBox(BoxValue boxValue, bool isSubaddressSupported)
        {
            // The object is built in one initializer, so when GetBoxType or GetBoxOwnerType throws
            // for an unknown kind or owner type, nothing is returned. BoxUsage is copied as it is,
            // so a used space of 0 stays 0 and does not become null the way Capacity and Lifetime
            // do. An owner or domain that is already null stays null.
            var documentBox = new OBROVIK.Utility.DomainModel.DocumentBox.DocumentBox
            {
                Number = boxValue.BoxNumber,
                Name = boxValue.BoxName,
                Type = GetBoxType(boxValue.BoxType, isSubaddressSupported),
                Owner = boxValue.BoxOwner == string.Empty ? null : boxValue.BoxOwner,
                AuthenticateMode = GetBoxOwnerType(boxValue),
                IsShared = (boxValue.BoxPermission == BoxSecurity.@public),
                Password = Encryptor.Encrypt(boxValue.BoxPassword),
                IsPasswordRequired = (boxValue.BoxPasswordRequired == PasswordRequired.@true),
                UsedSpace = boxValue.BoxUsage,
                Capacity = (boxValue.BoxCapacity != 0)
                         ? boxValue.BoxCapacity
                         : (int?)null,
                Lifetime = (boxValue.BoxFileDeletion != 0)
                         ? boxValue.BoxFileDeletion
                         : (int?)null,
                MustBeDeletedAfterSend = (boxValue.BoxSendDocDelete == FaxSendBoxDocDeleteFlg.@true),
                IsOverwritable = (boxValue.OverWrite == ON_OFF_TYPE.ON),
                SubAddress = boxValue.SubAddress,
                MustBeDeletedAfterPrint = boxValue.BoxDeleteAfterPrintSpecified
                                        ? (bool?)(boxValue.BoxDeleteAfterPrint == ON_OFF_TYPE.ON)
                                        : null,
                Domain = boxValue.NWDomain == string.Empty ? null : boxValue.NWDomain
            };

            return documentBox;
        }

        public static BoxValue DocumentBoxToBoxValue(OBROVIK.Utility.DomainModel.DocumentBox.DocumentBox documentBox)
        {
            // The numeric casts rely on the enum numbering. IsShared writes 1, while
            // IsPasswordRequired and MustBeDeletedAfterSend write 0 for true. The reading side
            // compares against @public and @true, so the values read back unchanged only while
            // those members keep these numbers. A null UsedSpace, Capacity or Lifetime is written
            // as 0. When read back, 0 gives null for capacity and lifetime but 0 for used space. A
            // null MustBeDeletedAfterPrint writes OFF with Specified false, which reads back as
            // null. A null Owner or Domain is written as null, not as an empty string.
            var boxValue = new BoxValue
            {
                BoxNumber = documentBox.Number,
                BoxName = documentBox.Name,
                BoxType = GetBoxKind(documentBox.Type),
                BoxOwner = documentBox.Owner,
                BoxOwnerType = GetBoxOwnerType(documentBox),
                BoxPermission = (BoxSecurity)(documentBox.IsShared ? 1 : 0),
                BoxPassword = Encryptor.Decrypt(documentBox.Password),
                BoxPasswordRequired = (PasswordRequired)(documentBox.IsPasswordRequired ? 0 : 1),
                BoxUsage = documentBox.UsedSpace ?? 0,
                BoxCapacity = documentBox.Capacity ?? 0,
                BoxFileDeletion = documentBox.Lifetime ?? 0,
                BoxSendDocDelete = (FaxSendBoxDocDeleteFlg)(documentBox.MustBeDeletedAfterSend ? 0 : 1),
                OverWrite = documentBox.IsOverwritable ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF,
                SubAddress = documentBox.SubAddress,
                BoxDeleteAfterPrint = (documentBox.MustBeDeletedAfterPrint != null)
                                      ? ((bool)documentBox.MustBeDeletedAfterPrint ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF)
                                      : ON_OFF_TYPE.OFF,
                BoxDeleteAfterPrintSpecified = (documentBox.MustBeDeletedAfterPrint != null),
                NWDomain = documentBox.Domain
            };

            return boxValue;
        }

        /// <summary>
        /// A polling box carries no number, owner or password, and its name is always
        /// "FaxPollingBox". MustBeDeletedAfterPrint is always true or false here, never null.
        /// </summary>
        public static OBROVIK.Utility.DomainModel.DocumentBox.DocumentBox PollingBoxValueToDocumentBox(PollingBoxValue boxValue)
        {
            // BoxDeleteAfterPrintSpecified is not checked here. Any value other than ON reads as
            // false, including a flag the device left unspecified.
            var documentBox = new OBROVIK.Utility.DomainModel.DocumentBox.DocumentBox
            {
                Name = BoxType.FaxPollingBox.ToString(),
                Type = BoxType.FaxPollingBox,
                MustBeDeletedAfterSend = (boxValue.DeleteSetting == ON_OFF_TYPE.ON),
                IsOverwritable = (boxValue.OverWrite == ON_OFF_TYPE.ON),
                MustBeDeletedAfterPrint = boxValue.BoxDeleteAfterPrint == ON_OFF_TYPE.ON
            };

            return documentBox;
        }

        /// <summary>
        /// Only the three flags are written. Every other domain field is dropped.
        /// </summary>
        public static PollingBoxValue DocumentBoxToPollingBoxValue(OBROVIK.Utility.DomainModel.DocumentBox.DocumentBox documentBox)
        {
            // DeleteSetting is fed from MustBeDeletedAfterSend, which mirrors how
            // PollingBoxValueToDocumentBox reads it. A null print flag is written as OFF with
            // Specified false. Because the reading side ignores Specified, that null comes back as
            // false, not null.
            var pollingBoxValue = new PollingBoxValue
            {
                DeleteSetting = documentBox.MustBeDeletedAfterSend
                                ? ON_OFF_TYPE.ON
                                : ON_OFF_TYPE.OFF,
                OverWrite = documentBox.IsOverwritable
                            ? ON_OFF_TYPE.ON
                            : ON_OFF_TYPE.OFF,
                BoxDeleteAfterPrint = documentBox.MustBeDeletedAfterPrint != null
                                      ? (bool)documentBox.MustBeDeletedAfterPrint ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF
                                      : ON_OFF_TYPE.OFF,
                BoxDeleteAfterPrintSpecified = (documentBox.MustBeDeletedAfterPrint != null)
            };

            return pollingBoxValue;
        }

        /// <summary>
        /// An undefined enum value throws ArgumentException.
        /// </summary>
        public static OBROVIK.Utility.DomainModel.DocumentBox.Enums.BoxType GetBoxType(BoxKind boxKind, bool isSubaddressSupported)
        {
            // BoxValueToDocumentBox reaches this switch for every box it reads, so a device record
            // with an unlisted kind fails the whole conversion.
            switch (boxKind)
            {
                case BoxKind.user_box:
                    return OBROVIK.Utility.DomainModel.DocumentBox.Enums.BoxType.CustomBox;
                case BoxKind.fax_box:
                    // isSubaddressSupported is the only input that tells the two domain fax types
                    // apart. For example, fax_box with true gives SubAddress and with false gives
                    // FaxBox. GetBoxKind maps both back to fax_box.
                    return isSubaddressSupported
                         ? OBROVIK.Utility.DomainModel.DocumentBox.Enums.BoxType.SubAddress
                         : OBROVIK.Utility.DomainModel.DocumentBox.Enums.BoxType.FaxBox;
                case BoxKind.fax_polling_box:
                    return OBROVIK.Utility.DomainModel.DocumentBox.Enums.BoxType.FaxPollingBox;
                default:
                    throw new ArgumentException("boxKind");
            }
        }

        /// <summary>
        /// FaxBox and SubAddress both map to fax_box. A round trip gives back the original
        /// type only when the same isSubaddressSupported value is used.
        /// </summary>
        public static BoxKind GetBoxKind(OBROVIK.Utility.DomainModel.DocumentBox.Enums.BoxType boxType)
        {
            // DocumentBoxToBoxValue calls this for every domain box, so a box type added to the
            // domain enum without a case here makes that conversion throw.
            switch (boxType)
            {
                case BoxType.CustomBox:
                    return BoxKind.user_box;
                case BoxType.FaxBox:
                case BoxType.SubAddress:
                    return BoxKind.fax_box;
                case BoxType.FaxPollingBox:
                    return BoxKind.fax_polling_box;
                default:
                    throw new ArgumentException("boxType");
            }
        }

        /// <summary>
        /// user_name maps to Local and group_name maps to Network. Any other value throws.
        /// </summary>
        public static OBROVIK.Utility.DomainModel.Device.Enums.AuthenticateMode GetBoxOwnerType(BoxValue boxValue)
        {
            // Every box read from the device needs one of these two owner types, fax boxes
            // included. The ArgumentException names the parameter, not the value that was found.
            switch (boxValue.BoxOwnerType)
            {
                case WDC.DocumentBoxInformation.OWNER_TYPE.user_name:
                    return OBROVIK.Utility.DomainModel.Device.Enums.AuthenticateMode.Local;
                case WDC.DocumentBoxInformation.OWNER_TYPE.group_name:
                    return OBROVIK.Utility.DomainModel.Device.Enums.AuthenticateMode.Network;
                default: throw new ArgumentException("boxValue");
            }
        }

        /// <summary>
        /// Null and Off are both written as user_name, so they read back as Local.
        /// </summary>
        public static WDC.DocumentBoxInformation.OWNER_TYPE GetBoxOwnerType(OBROVIK.Utility.DomainModel.DocumentBox.DocumentBox documentBox)
        {
            // The nullable mode is switched on directly, so case null catches boxes whose mode was
            // never set. For example, a box read with Local or created with null both go back to
            // the device as user_name.
            switch (documentBox.AuthenticateMode)
            {
                case null:
                case OBROVIK.Utility.DomainModel.Device.Enums.AuthenticateMode.Off:
                case OBROVIK.Utility.DomainModel.Device.Enums.AuthenticateMode.Local:
                    return WDC.DocumentBoxInformation.OWNER_TYPE.user_name;
                case OBROVIK.Utility.DomainModel.Device.Enums.AuthenticateMode.Network:
                    return WDC.DocumentBoxInformation.OWNER_TYPE.group_name;
                default: throw new ArgumentException("documentBox");
            }
        }
    }
}
