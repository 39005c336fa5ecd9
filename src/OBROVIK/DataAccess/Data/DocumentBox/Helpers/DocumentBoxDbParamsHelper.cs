/*
 * Builds sequences of named IDbDataParameter objects for document box queries, using the
 * controller's CreateParameter. Every sequence starts with the deviceId parameter from
 * CreateDeviceParameter. Enum values are passed as int. The methods are iterators, so no parameter
 * is created until the sequence is enumerated, and enumerating it twice creates a new set each
 * time.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.DomainModel.DocumentBox;
using OBROVIK.Utility.DomainModel.DocumentBox.Enums;

namespace OBROVIK.DataAccess.Data.DocumentBox.Helpers
{
    /// <summary>
    /// Фабрика коллекций параметров IDbDataParameter для запросов к базе данных
    /// </summary>
    internal static class DocumentBoxDbParamsHelper
    {
        #region Static methods

        /// <summary>
        /// Yields the key parameters (deviceId, number, type) first, then each box property in a
        /// fixed order. The names must match the placeholders in the SQL that uses them. Because
        /// the method is an iterator, a null box throws only once enumeration starts.
        /// </summary>
        public static IEnumerable<IDbDataParameter> CreateBoxParameters(IDbController controller, string deviceId, Utility.DomainModel.DocumentBox.DocumentBox box)
        {
            foreach (IDbDataParameter parameter in CreateBoxKeyParameters(controller, deviceId, box.Number, box.Type))
            {
                yield return parameter;
            }

            yield return controller.CreateParameter("isPasswordRequired", box.IsPasswordRequired); 
            yield return controller.CreateParameter("owner", box.Owner);  
            // Turns the nullable enum into a nullable int, so a missing mode stays null instead of
            // being cast.
            yield return controller.CreateParameter("authenticateMode", box.AuthenticateMode.HasValue ? (int?)box.AuthenticateMode.Value : null);  
            yield return controller.CreateParameter("domain", box.Domain);  
            yield return controller.CreateParameter("capacity", box.Capacity); 
            yield return controller.CreateParameter("usedSpace", box.UsedSpace); 
            yield return controller.CreateParameter("lifetime", box.Lifetime); 
            yield return controller.CreateParameter("isShared", box.IsShared); 
            yield return controller.CreateParameter("isOverwritable", box.IsOverwritable); 
            yield return controller.CreateParameter("subAddress", box.SubAddress); 
            yield return controller.CreateParameter("filesNumber", box.FilesNumber); 
            yield return controller.CreateParameter("toBeDeletedAfterPrint", box.MustBeDeletedAfterPrint); 
            yield return controller.CreateParameter("toBeDeletedAfterSend", box.MustBeDeletedAfterSend); 
            yield return controller.CreateParameter("name", box.Name); 
            yield return controller.CreateParameter("password", box.Password); 
        }

        /// <summary>
        /// Yields deviceId, number and type, the three values that identify one box.
        /// </summary>
        public static IEnumerable<IDbDataParameter> CreateBoxKeyParameters(IDbController controller, string deviceId, int number, BoxType type)
        {
            yield return CreateDeviceParameter(controller, deviceId);                           
            yield return controller.CreateParameter("number", number);
            yield return controller.CreateParameter("type", (int)type);
        }

        public static IEnumerable<IDbDataParameter> CreateDeviceParameters(IDbController controller, string deviceId)
        {
            // Yields a one-element sequence for queries filtered only by device.
            yield return CreateDeviceParameter(controller, deviceId);                           
        }

        /// <summary>
        /// Filters by device and box type without a box number.
        /// </summary>
        public static IEnumerable<IDbDataParameter> CreateGetBoxesByTypeParameters(IDbController controller, string deviceId, BoxType type)
        {
            yield return CreateDeviceParameter(controller, deviceId);
            yield return controller.CreateParameter("type", (int)type);
        }

        public static IEnumerable<IDbDataParameter> CreateDomainParameters(IDbController controller, string deviceId, string name)
        {
            yield return CreateDeviceParameter(controller, deviceId);
            yield return controller.CreateParameter("name", name);
        }

        /// <summary>
        /// Pairs the device with a quota value under the name boxMaxQuota.
        /// </summary>
        public static IEnumerable<IDbDataParameter> CreateDeviceInfoParameters(IDbController controller, string deviceId, int boxMaxQuota)
        {
            yield return CreateDeviceParameter(controller, deviceId);
            yield return controller.CreateParameter("boxMaxQuota", boxMaxQuota);
        }

        /// <summary>
        /// Yields an indexed pair of names per box, so the query must declare a placeholder for
        /// every index. Two boxes give deviceId, number0, type0, number1, type1. An empty array
        /// yields only deviceId.
        /// </summary>
        public static IEnumerable<IDbDataParameter> CreateBoxesDetailsParameters(IDbController controller, string deviceId, LockedDocumentBox[] documentBoxes)
        {
            yield return CreateDeviceParameter(controller, deviceId);
            
            for (int count = 0; count < documentBoxes.Count(); count++)
            {
                yield return controller.CreateParameter(string.Format("number{0}", count), documentBoxes[count].BoxNumber);
                yield return controller.CreateParameter(string.Format("type{0}", count), (int)documentBoxes[count].BoxType);
            }
        }

        /// <summary>
        /// Works like the array overload, but takes Number and Type from full DocumentBox objects.
        /// </summary>
        public static IEnumerable<IDbDataParameter> CreateBoxesDetailsParameters(IDbController controller, string deviceId, List<Utility.DomainModel.DocumentBox.DocumentBox> documentBoxes)
        {
            yield return CreateDeviceParameter(controller, deviceId);

            for (int count = 0; count < documentBoxes.Count(); count++)
            {
                yield return controller.CreateParameter(string.Format("number{0}", count), documentBoxes[count].Number);
                yield return controller.CreateParameter(string.Format("type{0}", count), (int)documentBoxes[count].Type);
            }
        }

        #endregion

        #region Auxiliary Methods

        /// <summary>
        /// Keeps the name "deviceId" in one place for every sequence above.
        /// </summary>
        private static IDbDataParameter CreateDeviceParameter(IDbController controller, string deviceId)
        {
            return controller.CreateParameter("deviceId", deviceId);
        }

        #endregion
    }
}
