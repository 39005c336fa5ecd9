/*
 * Exposes a sequence of objects as a forward-only DbDataReader, so bulk-copy code can stream them
 * without building a DataTable. Each public instance property of T becomes one column, in the
 * order reflection returns them. Each Read advances the wrapped enumerator, and GetValue reads one
 * property from the current item. Only FieldCount, Read, GetValue, GetOrdinal and the enumerator
 * do real work; the typed getters, the indexers and NextResult throw NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;

namespace OBROVIK.DataAccess.Data.Helpers
{
    /// <summary>
    /// Class to use bulk copy with object list
    /// </summary>
    public class ObjectDataReader<T> : DbDataReader
    {
        /// <summary>
        /// Taken from the data once, so the reader can pass over the items only a single time;
        /// IsClosed reports false while this field holds the enumerator.
        /// </summary>
        private IEnumerator<T> Enumerator;
        private List<PropertyInfo> PropertyInfos = new List<PropertyInfo>();
        public ObjectDataReader(IEnumerable<T> data)
        {
            // The enumerator starts before the first item, so Read must succeed before GetValue is
            // called; for an empty sequence the first Read returns false.
            Enumerator = data.GetEnumerator();
            foreach (var piInfo in typeof(T).GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                PropertyInfos.Add(piInfo);
            }
        }
        public override int FieldCount => PropertyInfos.Count;
        public override bool IsClosed => Enumerator == null;
        public override bool Read() => Enumerator.MoveNext();
        public override IEnumerator GetEnumerator() => Enumerator;
        /// <summary>
        /// The ordinal indexes PropertyInfos: with properties Id and Name, 1 returns Current.Name,
        /// and an out-of-range ordinal throws from the list.
        /// </summary>
        public override object GetValue(int ordinal) => PropertyInfos[ordinal].GetValue(Enumerator.Current);
        public override int GetOrdinal(string name)
        {
            // A linear, case-sensitive search, so "Name" gives 1 while "name" finds nothing.
            for (int i = 0; i < PropertyInfos.Count; i++)
            {
                if (PropertyInfos[i].Name == name)
                {
                    return i;
                }
            }
            // An unknown name raises InvalidOperationException rather than returning -1.
            throw new InvalidOperationException("Unknown parameter name " + name);
        }
        public override bool GetBoolean(int ordinal) => throw new NotSupportedException();
        public override byte GetByte(int ordinal) => throw new NotSupportedException();
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => throw new NotSupportedException();
        public override char GetChar(int ordinal) => throw new NotSupportedException();
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => throw new NotSupportedException();
        public override string GetDataTypeName(int ordinal) => throw new NotSupportedException();
        public override DateTime GetDateTime(int ordinal) => throw new NotSupportedException();
        public override decimal GetDecimal(int ordinal) => throw new NotSupportedException();
        public override double GetDouble(int ordinal) => throw new NotSupportedException();
        public override Type GetFieldType(int ordinal) => throw new NotSupportedException();
        public override float GetFloat(int ordinal) => throw new NotSupportedException();
        public override Guid GetGuid(int ordinal) => throw new NotSupportedException();
        public override short GetInt16(int ordinal) => throw new NotSupportedException();
        public override int GetInt32(int ordinal) => throw new NotSupportedException();
        public override long GetInt64(int ordinal) => throw new NotSupportedException();
        public override string GetName(int ordinal) => throw new NotSupportedException();
        public override string GetString(int ordinal) => throw new NotSupportedException();
        public override int GetValues(object[] values) => throw new NotSupportedException();
        public override bool IsDBNull(int ordinal) => throw new NotSupportedException();
        public override object this[int ordinal] => throw new NotSupportedException();
        public override object this[string name] => throw new NotSupportedException();
        /// <summary>
        /// RecordsAffected, HasRows and Depth are never assigned, so they report 0, false and 0
        /// whatever the data holds.
        /// </summary>
        public override int RecordsAffected { get; }
        public override bool HasRows { get; }
        public override bool NextResult() => throw new NotSupportedException();
        public override int Depth { get; }
    }
}
