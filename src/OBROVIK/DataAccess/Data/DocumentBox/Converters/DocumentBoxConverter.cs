/*
 * Turns reader rows into document box domain objects. GetBox, GetBoxByType, GetDomain and
 * GetBoxMaxQuota read only the current row and never call Read(), so the caller positions the
 * reader first. GetBoxesDetails is the one method that drives the reader, calling GetBox once per
 * row. The PascalCase column names must match the result set of the query.
 */
using System.Collections.Generic;
using System.Data;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.Utility.DomainModel.DocumentBox;
using OBROVIK.Utility.DomainModel.DocumentBox.Enums;
using OBROVIK.Utility.DomainModel.Device.Enums;

namespace OBROVIK.DataAccess.Data.DocumentBox.Converters
{
    /// <summary>
    /// Конвертер из <see cref="IDataReader"/> в объекты доменной модели
    /// </summary>
    internal static class DocumentBoxConverter
    {
        #region Static methods

        /// <summary>
        /// Создает объект ящика документов на основе данных, прочитанных из <see cref="IDataReader"/>.
        /// </summary>
        public static Utility.DomainModel.DocumentBox.DocumentBox GetBox(IDataReader reader)
        {
            // Number, Type, IsPasswordRequired, IsShared, IsOverwritable, FilesNumber,
            // ToBeDeletedAfterSend and Name must not be DBNull here. MustBeDeletedAfterPrint is
            // read from the nullable column ToBeDeletedAfterPrint, while the after-send flag is
            // read as a required boolean.
            return new Utility.DomainModel.DocumentBox.DocumentBox
            {
                Number = reader.GetInt32(reader.GetOrdinal("Number")),
                Type = reader.GetEnum<BoxType>("Type"),
                IsPasswordRequired = reader.GetBoolean(reader.GetOrdinal("IsPasswordRequired")),
                Owner = reader.GetStringNullable("Owner"),
                AuthenticateMode = reader.GetEnumNullable<AuthenticateMode>("AuthenticateMode"),
                Domain = reader.GetStringNullable("Domain"),
                Capacity = reader.GetIntNullable("Capacity"),
                UsedSpace = reader.GetIntNullable("UsedSpace"),
                Lifetime = reader.GetIntNullable("Lifetime"),
                IsShared = reader.GetBoolean(reader.GetOrdinal("IsShared")),
                IsOverwritable = reader.GetBoolean(reader.GetOrdinal("IsOverwritable")),
                SubAddress = reader.GetStringNullable("SubAddress"),
                FilesNumber = reader.GetInt32(reader.GetOrdinal("FilesNumber")),
                MustBeDeletedAfterPrint = reader.GetBooleanNullable("ToBeDeletedAfterPrint"),
                MustBeDeletedAfterSend = reader.GetBoolean(reader.GetOrdinal("ToBeDeletedAfterSend")),
                Name = reader.GetString(reader.GetOrdinal("Name")),
                Password = reader.GetStringNullable("Password")
            };
        }

        /// <summary>
        /// Создает список ящиков документов на основе данных, прочитанных из <see cref="IDataReader"/>.
        /// </summary>
        public static IReadOnlyCollection<Utility.DomainModel.DocumentBox.DocumentBox> GetBoxesDetails(IDataReader reader)
        {
            // No rows give an empty collection, not null.
            var documentBoxes = new List<Utility.DomainModel.DocumentBox.DocumentBox>();
            while (reader.Read())
            {
                // GetBox reads the row Read() has just made current.
                documentBoxes.Add(GetBox(reader));
            }
            return documentBoxes;
        }
        
        /// <summary>
        /// Создает объект <see cref="DocumentBoxBase"/> на основе данных, прочитанных из <see cref="IDataReader"/>.
        /// </summary>
        public static DocumentBoxBase GetBoxByType(IDataReader reader)
        {
            // Gives a smaller projection than GetBox. Here Name is read as nullable, whereas
            // GetBox requires it.
            return new DocumentBoxBase
            {
                Number = reader.GetInt32(reader.GetOrdinal("Number")),
                Name = reader.GetStringNullable("Name"),
                Owner = reader.GetStringNullable("Owner"),
                IsPasswordRequired = reader.GetBoolean(reader.GetOrdinal("IsPasswordRequired")),
                UsedSpace = reader.GetIntNullable("UsedSpace"),
                FilesNumber = reader.GetInt32(reader.GetOrdinal("FilesNumber"))
            };
        }

        public static string GetDomain(IDataReader reader)
        {
            // Read with GetString, so a DBNull Domain fails here. GetBox instead maps a DBNull
            // Domain to null.
            return reader.GetString(reader.GetOrdinal("Domain"));
        }

        public static int GetBoxMaxQuota(IDataReader reader)
        {
            // Reads BoxMaxQuota from the current row as a required integer.
            return reader.GetInt32(reader.GetOrdinal("BoxMaxQuota"));
        }

        #endregion
    }
}
