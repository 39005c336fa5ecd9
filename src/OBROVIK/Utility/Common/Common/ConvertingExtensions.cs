using System.Collections;
using System.Collections.Specialized;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace OBROVIK.Utility.Common.Common
{
    /// <summary>
    /// Utility functions for Converting data
    /// </summary>
  public static class ConvertingExtensions
  {
    /// <summary>
    /// Converts a collection of objects to string
    /// </summary>
    /// <param name="enumerable">The collection to convert object string</param>
    /// <returns>A string that represents all the values in the collection.</returns>
    public static string CollectionToString(this IEnumerable enumerable)
    {
      StringBuilder retVal = new StringBuilder();
      var anyObj = false;

      foreach (var obj in enumerable)
      {
        anyObj = true;
        // A null element is written as <null>, and each element is followed by a separator that is
        // removed afterwards.
        retVal.AppendFormat("{0}{1}", obj ?? "<null>", ", ");
      }

      // Remove the last ", "
      if (anyObj)
      {
        // For example [1, 2] builds "1, 2, " and this turns it into "1, 2"; an empty sequence
        // gives an empty string.
        retVal.Remove(retVal.Length - ", ".Length, ", ".Length);
      }

      return retVal.ToString();
    }

    /// <summary>
    /// Converts a collection of objects to string
    /// </summary>
    /// <param name="collection">The collection to convert object string</param>
    /// <returns>A string that represents all the values in the collection if the collection is not null, "null" otherwise.</returns>
    public static string CollectionToString(this ICollection collection)
    {
      // Dictionary-like collections are written as {k=v, ...}, all others as [a, b]; a null
      // collection gives "null".
      var retVal = new StringBuilder();

      if (collection != null)
      {
        // Taking a snapshot of the elements lets key/value access use an index, also for
        // NameValueCollection.
        var objects = new ArrayList(collection);
        if (collection is IDictionary)
        {
          objects.Clear();
          var entries = ((IDictionary)collection).GetEnumerator();
          while (entries.MoveNext())
          {
            objects.Add(entries.Entry);
          }
        }

        var isArrayOrCollection = false;
        // A list whose first element is a DictionaryEntry is also treated as key/value pairs, so
        // later elements must be DictionaryEntry too or the cast throws.
        if (collection is Hashtable
            || collection is IDictionary
            || collection is NameValueCollection
            || (objects.Count > 0 && objects[0] is DictionaryEntry))
        {
          isArrayOrCollection = true;
        }

        for (int i = 0; i < objects.Count; i++)
        {
          if (objects[i] == null)
          {
            retVal.Append("null");
          }
          else
          {
            if (isArrayOrCollection == false)
            {
              retVal.Append(objects[i]);
            }
            else
            {
              isArrayOrCollection = true;
              if (collection is NameValueCollection)
              {
                retVal.Append(((NameValueCollection)collection).GetKey(i));
              }
              else
              {
                retVal.Append(((DictionaryEntry)objects[i]).Key);
              }
              retVal.Append("=");
              if (collection is NameValueCollection)
              {
                // Only the first value stored under each key is written.
                retVal.Append(((NameValueCollection)collection).GetValues(i)?[0]);
              }
              else
              {
                retVal.Append(((DictionaryEntry)objects[i]).Value);
              }
            }
          }
          if (i < objects.Count - 1)
          {
            retVal.Append(", ");
          }
        }
        // An ArrayList of DictionaryEntry values still gets square brackets, even though its pairs
        // were written as key=value.
        if (isArrayOrCollection && (collection is ArrayList))
        {
          isArrayOrCollection = false;
        }
        if (isArrayOrCollection)
        {
          retVal.Insert(0, "{");
          retVal.Append("}");
        }
        else
        {
          retVal.Insert(0, "[");
          retVal.Append("]");
        }
      }
      else
      {
        retVal.Insert(0, "null");
      }

      return retVal.ToString();
    }

    /// <summary>
    /// Converts the signed byte array to a byte array.
    /// </summary>
    /// <param name="sbyteArray">The signed byte array.</param>
    /// <returns>A byte array or null.</returns>
    public static byte[] ToByteArray(this sbyte[] sbyteArray)
    {
      // Returns null for null input; every sbyte is reinterpreted bit for bit, for example -1
      // becomes 255.
      byte[] byteArray = null;
      if (sbyteArray != null)
      {
        byteArray = new byte[sbyteArray.Length];
        for (var index = 0; index < sbyteArray.Length; index++)
          byteArray[index] = (byte)sbyteArray[index];
      }

      return byteArray;
    }

    /// <summary>
    /// Converts a string to a byte array.
    /// </summary>
    /// <param name="sourceString">The string to convert.</param>
    /// <returns>A byte array.</returns>
    public static byte[] ToByteArray(this string sourceString)
    {
      return Encoding.UTF8.GetBytes(sourceString);
    }

    /// <summary>
    /// Converts the signed byte array to a char array.
    /// </summary>
    /// <param name="sByteArray">The signed byte array.</param>
    /// <returns>A char array.</returns>
    public static char[] ToCharArray(this sbyte[] sByteArray)
    {
      // A null input reaches GetChars as null and throws.
      return Encoding.UTF8.GetChars(ToByteArray(sByteArray));
    }

    /// <summary>
    /// Converts the byte array to a char array.
    /// </summary>
    /// <param name="byteArray">The byte array.</param>
    /// <returns>A char array.</returns>
    public static char[] ToCharArray(this byte[] byteArray)
    {
      return Encoding.UTF8.GetChars(byteArray);
    }

  }
}
