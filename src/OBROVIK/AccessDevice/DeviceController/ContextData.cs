using System;
using System.Collections;
using System.Linq;
using System.Text;
using OBROVIK.Utility.Common.Common;

namespace OBROVIK.AccessDevice.DeviceController
{
    /// <summary>
    /// Holds either one value or a list of values, all of a single kind (int, string or byte
    /// array). The first add call fixes the kind, the root shape and proc. Until then rootNode is
    /// null, and readers such as Count throw NullReferenceException.
    /// </summary>
    public class ContextData
    {
        /////////////////////////////////////////////////////////////////////
        //
        // value object
        // 
        private CxStorage rootNode;

        /// <summary>
        /// class for CxpString and CxpInteger to process.
        /// </summary>
        protected abstract class CxProcess
        {
            /// <summary>
            /// Defaults return null; each subtype overrides only the cast for its own value kind.
            /// </summary>
            public virtual object cast(int value)
            {
                return null;
            }

            public virtual object cast(string value)
            {
                return null;
            }

            public abstract sbyte[] castDown(object value);
        }

        /// <summary>
        /// The object that changes as string and int and sbyte[]. (fluctuation)
        /// </summary>
        public abstract class CxStorage
        {
            /// <summary>
            /// Members a storage type does not override do nothing or return null. CxsNodeList
            /// keeps the base Value, so a value set on a list root is discarded and reads back as
            /// null.
            /// </summary>
            public virtual object Value
            {
                get
                {
                    return null;
                }

                set
                {
                }
            }

            public virtual sbyte[] Bytes
            {
                get
                {
                    return null;
                }
            }

            /// <summary>
		    /// Gets the number of elements.
            /// </summary>
            public abstract int Count { get; }

            /// <summary>
		    /// Returns the next node of the CxsNodeList.
            /// </summary>
            public virtual CxsNode getNext(IEnumerator e)
            {
                return null;
            }

            public virtual IEnumerator elements()
            {
                return null;
            }

            /// <summary>
		    /// Adds the CxsNode to the CxsNodeList.
            /// </summary>
            public virtual void addNode(CxsNode node)
            {
            }

            /// <summary>
		    /// Returns the sub value of the CxsNode of specified position of the CxsNodeList.
            /// </summary>
            public virtual object getSubAt(int i)
            {
                return null;
            }

            public abstract void clear();
        }

        /// <summary>
        /// Holds one value plus an optional Sub (an index or a tag). It serves both as a
        /// single-value root and as a list element.
        /// </summary>
        public class CxsNode : CxStorage
        {
            private ContextData enclosingInstance;
            private object value_Renamed;
            private object subValue;

            public const int CXSNODE_KEY_EMPTY = 0;
            public const int CXSNODE_OUTOFKEY = 1;
            public const int CXSNODE_INKEY = 2;

            public CxsNode(ContextData enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }

            private void InitBlock(ContextData enclosingInstance)
            {
                this.enclosingInstance = enclosingInstance;
            }

            public override sbyte[] Bytes
            {
                get
                {
                    // Valid only when the node holds a byte[] or sbyte[]; any other value throws
                    // InvalidCastException. A byte[] stored by addBytes is read here as sbyte[],
                    // which the runtime allows for same-size integer arrays, so 0xC8 reads as -56.
                    return (sbyte[])value_Renamed;
                }
            }

            public override object Value
            {
                get
                {
                    return value_Renamed;
                }

                set
                {
                    value_Renamed = value;
                }
            }

            public virtual object Sub
            {
                get
                {
                    return subValue;
                }

                set
                {
                    subValue = value;
                }
            }

            public virtual bool isValid()
            {
                // A node holding null counts as invalid, and the *At getters then return -1,
                // string.Empty or null.
                return (value_Renamed != null);
            }

            public override int Count
            {
                get { return 1; }
            }

            public ContextData Enclosing_Instance
            {
                get
                {
                    return enclosingInstance;
                }
            }

            public override void clear()
            {
                // Also drops Sub, so the node keeps no index or tag.
                value_Renamed = null;
                subValue = null;
            }
        }

        /// <summary>
        /// An ordered list of CxsNode. nodeList is created on the first addNode; before that,
        /// elements() returns null, and Count, getAt and clear throw NullReferenceException.
        /// </summary>
        private class CxsNodeList : CxStorage
        {
            /// <summary>
            /// Counts the nodes handed out by getNext over the list's whole life. It is shared by
            /// every enumerator and not reset by clear; getNext stops when its enumerator ends.
            /// </summary>
            private int position;
            private ContextData enclosingInstance;
            private ArrayList nodeList = null;

            public CxsNodeList(ContextData enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }

            private void InitBlock(ContextData enclosingInstance)
            {
                this.enclosingInstance = enclosingInstance;
                position = 0;
            }

            public override int Count
            {
                get { return nodeList.Count; }
            }

            public ContextData Enclosing_Instance
            {
                get
                {
                    return enclosingInstance;
                }
            }

            public override IEnumerator elements()
            {
                if (nodeList == null)
                {
                    return null;
                }
                else
                {
                    return nodeList.GetEnumerator();
                }
            }

            public override CxsNode getNext(IEnumerator e)
            {
                if (e.MoveNext())
                {
                    // The enumerator and position advance together. An enumerator that is also
                    // moved elsewhere drifts out of step with position.
                    position++;
                    return (CxsNode)e.Current;
                }
                else
                {
                    return null;
                }
            }

            private bool hasNextElement() // synchronized
            {
                return (position < nodeList.Count);
            }

            public override void addNode(CxsNode node)
            {
                if (nodeList == null)
                {
                    // The synchronized wrapper locks single calls only, so enumerating while
                    // another thread adds still fails.
                    nodeList = ArrayList.Synchronized(new System.Collections.ArrayList(10));
                }
                nodeList.Add(node);
            }

            public override object getSubAt(int i)
            {
                // i must be within 0..Count-1, or ArrayList throws ArgumentOutOfRangeException.
                return ((CxsNode)nodeList[i]).Sub;
            }

            public virtual CxsNode getAt(int i)
            {
                return (CxsNode)nodeList[i];
            }

            public override void clear()
            {
                nodeList.Clear();
            }
        }

        /// <summary>
        /// When null, values were stored as raw byte arrays and are decoded on each read. Otherwise
        /// values are stored already typed and returned as they are, and proc also serves castDown.
        /// </summary>
        private CxProcess proc = null;
        //

        // type of object
        public const int CDATA_TYPE_EMPTY = 0;
        public const int CDATA_TYPE_INTEGER = 1;
        public const int CDATA_TYPE_STRING = 2;
        public const int CDATA_TYPE_BYTES = 4;
        //
        private int type = CDATA_TYPE_EMPTY;

        // key for SubList etc.
        private string key = null;

        #region Public methods/properties

        /// <summary>
        /// Sets the key to acquire the list.
        /// </summary>
        public virtual string Key
        {
            // Only tags added after the key is set are shortened by it.
            set
            {
                this.key = value;
            }
            get
            {
                return this.key;
            }
        }

        /// <summary>
        /// Returns the type of the contained value as a component of the Type enumeration.
        /// </summary>
        public virtual int Type
        {
            get
            {
                return type;
            }
        }

        /// <summary>
        /// Returns the number of the contained value.
        ///
        /// This result is a number of elements.
        /// In other words, it is returning zero to the list that does not have the element.
        /// </summary>
        public virtual int Count
        {
            get
            {
                // For a single-value root this is always 1.
                return rootNode.Count;
            }
        }

        /// <summary>
        /// Returns a list whose Object type is int.
        /// </summary>
        public virtual ArrayList IntegerList
        {
            get
            {
                // A single-value root, or a list with no nodes, yields no enumerator, so the
                // stored Value is added as it is. That is undecoded bytes for a single byte array,
                // and null for an empty list.
                ArrayList newList = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
                IEnumerator e = rootNode.elements();
                if (e != null)
                {
                    CxsNode node = null;
                    // A decoder is only needed for byte-array data; typed data is added unchanged.
                    CxpInteger cxp = proc == null ? new CxpInteger(this) : null;

                    {
                        while (e.MoveNext())
                        {
                            node = (CxsNode)e.Current;
                            if (proc == null)
                            {
                                // Each byte array is decoded big-endian, as in CxpInteger.cast.
                                newList.Add(cxp.cast(node.Bytes));
                            }
                            else
                            {
                                newList.Add(node.Value);
                            }
                        }
                    }
                }
                else
                {
                    newList.Add(rootNode.Value);
                }
                return newList;
            }
        }

        /// <summary>
        /// Returns a list whose Object type is String.
        /// </summary>
        public virtual ArrayList StringList
        {
            get
            {
                ArrayList newList = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
                IEnumerator e = rootNode.elements();
                if (e != null)
                {
                    CxsNode node = null;

                    CxpString cxp = proc == null ? new CxpString(this) : null;
                    {
                        while (e.MoveNext())
                        {
                            node = (CxsNode)e.Current;
                            if (proc == null)
                            {
                                newList.Add(cxp.cast(node.Bytes));
                            }
                            else
                            {
                                newList.Add(node.Value);
                            }
                        }
                    }
                }
                else
                {
                    // not loop
                    newList.Add(rootNode.Value);
                }
                return newList;
            }
        }

        /// <summary>
        /// Returns a list of the Sub object of the contained element.
        /// </summary>
        public virtual ArrayList SubList
        {
            get
            {
                // Unlike the other lists, there is no fallback for a single-value root, which
                // yields an empty list.
                ArrayList newList = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
                IEnumerator e = rootNode.elements();
                if (e != null)
                {
                    CxsNode node = null;
                    while (e.MoveNext())
                    {
                        node = (CxsNode)e.Current;
                        newList.Add(node.Sub);
                    }
                }
                return newList;
            }
        }

        /// <summary>
        /// Returns the list of the Tag.
        /// </summary>
        public virtual ArrayList TagList
        {
            get
            {
                // Returns the same Sub values as SubList. For addTaggedBytes these are the tags
                // with the key prefix removed.
                return SubList;
            }
        }

        public virtual IEnumerator elements()
        {
            return rootNode.elements();
        }

        public virtual void clear()
        {
            // Root shape, type and proc stay in place, so later adds still have to match the kind
            // chosen by the first add.
            rootNode.clear();
        }

        /// <summary>
        /// Extracts int data of single data.
        /// </summary>
        /// <returns> data of int type. Returns -1 in error case.
        /// </returns>
        public virtual int getInteger()
        {
            int retInt;
            if (proc == null)
            {
                // For byte data, an empty array gives CDATA_INTEGER_ERROR and more than four bytes
                // give -1.
                retInt = new CxpInteger(this).cast(rootNode.Bytes);
            }
            else
            {
                // For typed data, this only works when the root holds a boxed int.
                retInt = (int)rootNode.Value;
            }
            return retInt;
        }

        /// <summary>
        /// Extracts the int data of the current element as an Integer.
        /// In other words, which one is returned by the int the list whose key is attached.
        /// 
        /// </summary>
        /// <param name="e">element.
        /// </param>
        /// <returns> data of int type. Returns the value of the getInteger when the argument is null.
        /// </returns>
        public virtual int getInteger(IEnumerator e)
        {
            if (e == null)
            {
                // With no enumerator, the stored value is unboxed directly, without the byte
                // decoding that getInteger() does.
                return (int)rootNode.Value;
            }
            // Advances the caller's enumerator, and returns -1 once the list is exhausted.
            CxsNode node = rootNode.getNext(e);
            if (node == null)
            {
                return -1;
            }
            int retInt;
            if (proc == null)
            {
                retInt = new CxpInteger(this).cast(node.Bytes);
            }
            else
            {
                retInt = (int)node.Value;
            }
            return retInt;
        }

        /// <summary>
        /// acquires element int of the specified index.
        /// 
        /// date of int type. It returns -1 in error case.
        /// </summary>
        /// <param name="i">    It is the index.
        /// </param>
        public virtual int getIntegerAt(int i)
        {
            // Requires a list root; a single-value root throws InvalidCastException here. getAt
            // throws for an index outside the list rather than returning null.
            CxsNode node = ((CxsNodeList)rootNode).getAt(i);
            if (node == null && i == 0)
            {
                return (int)rootNode.Value;
            }
            if (node.isValid())
            {
                if (proc == null)
                {
                    return new CxpInteger(this).cast(node.Bytes);
                }
                else
                {
                    return (int)node.Value;
                }
            }
            return -1;
        }

        /// <summary>
        /// The point where the getInteger method was changed.
        /// </summary>
        public virtual int getInt()
        {
            // date of int type. It returns -1 in error case.
            return getInteger();
        }

        /// <summary>
        /// The point where the getInteger method was changed.
        /// </summary>
        public virtual int getInt(IEnumerator e)
        {
            // date of int type. It returns -1 in error case.
            return getInteger(e);
        }

        /// <summary>
        /// The point where the getIntegerAt method was changed.
        /// </summary>
        public virtual int getIntAt(int i)
        {
            // date of int type. It returns -1 in error case.
            return getIntegerAt(i);
        }

        /// <summary>
        /// Extracts the string type data of the current element as a String.
        /// In other words, which one is returned by string type the list whose key is attached.
        /// (Member that has Key added).
        /// </summary>
        /// <returns> date of String type</returns>
        public virtual string getString()
        {
            if (proc == null)
            {
                return new CxpString(this).cast(rootNode.Bytes);
            }
            else
            {
                return (string)rootNode.Value;
            }
        }

        /// <summary>
        /// Extracts date of String type.
        /// </summary>
        /// <param name="e">element.
        /// </param>
        /// <returns> date of String type. Returns the value of the getString() when the argument is null.
        /// </returns>
        public virtual string getString(IEnumerator e)
        {
            if (e == null)
            {
                // getString()
                return (string)rootNode.Value;
            }
            CxsNode node = rootNode.getNext(e);
            if (node == null)
            {
                return null;
            }
            if (proc == null)
            {
                return new CxpString(this).cast(node.Bytes);
            }
            else
            {
                return (string)node.Value;
            }
        }

        /// <summary>
        /// acquires element String of the specified index. Returned value is date of String type.
        /// </summary>
        /// <param name="i">    It is the index.
        /// </param>
        public virtual string getStringAt(int i)
        {
            CxsNode node = ((CxsNodeList)rootNode).getAt(i);
            if (node == null && i == 0)
            {
                return rootNode.Value.ToString();
            }
            if (node.isValid())
            {
                if (proc == null)
                {
                    return new CxpString(this).cast(node.Bytes).ToString();
                }
                else
                {
                    return node.Value.ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Extracts the data of sbyte[ ] type.
        /// </summary>
        public virtual sbyte[] getBytes()
        {
            if (proc == null)
            {
                return rootNode.Bytes;
            }
            else
            {
                return proc.castDown(rootNode.Value);
            }
        }

        /// <summary>
        /// Extracts the data of sbyte[ ] type of the current element as a Bytes[ ].
        /// In other words, which one is returned by byte[ ] type the list whose key is attached.
        /// (Member that has Key added).
        /// </summary>
        public virtual sbyte[] getBytes(IEnumerator e)
        {
            // Reads Current without advancing, unlike getInteger(e) and getString(e), so the
            // caller must call MoveNext first.
            CxsNode node = (CxsNode)e.Current;
            if (node == null)
            {
                return null;
            }
            if (proc == null)
            {
                return node.Bytes;
            }
            else
            {
                return proc.castDown(node.Value);
            }
        }

        /// <summary>
        /// acquires element byte[ ] of the specified index.
        /// 
        /// data of byte[ ] type. Returns null when the element at the specified index has no value.
        /// </summary>
        /// <param name="i">    It is the index.</param>
        public virtual sbyte[] getBytesAt(int i)
        {
            CxsNode node = ((CxsNodeList)rootNode).getAt(i);
            if (node.isValid())
            {
                if (proc == null)
                {
                    return node.Bytes;
                }
                else
                {
                    return proc.castDown(node.Value);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the Sub-value of the current element.
        /// </summary>
        public virtual int getSub(IEnumerator e)
        {
            // Sub must be a boxed int, as stored by the index-taking adds. Tag strings throw
            // InvalidCastException here.
            CxsNode node = rootNode.getNext(e);
            if (node == null)
            {
                return CDATA_INTEGER_ERROR;
            }
            return (int)node.Sub;
        }

        /// <summary>
        /// Returns object of Sub this.
        /// </summary>
        public virtual object getTag(IEnumerator e)
        {
            CxsNode node = rootNode.getNext(e);
            if (node == null)
            {
                return null;
            }
            return node.Sub;
        }

        /// <summary>
        /// Returns the Sub-value of the object specified at this.
        /// </summary>
        public virtual object getSubAt(int i)
        {
            return rootNode.getSubAt(i);
        }

        /// <summary>
        /// Add byte[ ] element.
        /// Byte data of the return source documents will be stored in the object that can not be changed,
        /// cast it to byte[ ] and it uses it to return.
        /// Byte data of the assignment destination documents are stored in the case that can be changed.
        /// </summary>
        public virtual void addBytes(byte[] a)
        {
            // Does not set proc, so reads decode the bytes as int or string on demand.
            if (rootNode == null && proc == null)
            {
                rootNode = new CxsNode(this);
                type = CDATA_TYPE_BYTES;
            }
            // Copied so that later changes to the caller's array do not alter the stored value.
            byte[] tmp = (byte[])a.Clone();
            rootNode.Value = tmp;
            ((CxsNode)rootNode).Sub = null;
        }

        /// <summary>
        /// Add byte[ ] element.
        /// Byte data of the return source documents will be stored in the object that can not be changed,
        /// cast it to byte[ ] and it uses it to return.
        /// Byte data of the assignment destination documents are stored in the case that can be changed.
        /// Between byte[ ] elements, distinguish by the numbers which have specified can use them.
        /// </summary>
        public virtual void addBytes(byte[] a, int index)
        {
            if (rootNode == null && proc == null)
            {
                rootNode = new CxsNodeList(this);
                type = CDATA_TYPE_BYTES;
            }
            CxsNode node = new CxsNode(this);
            byte[] tmp = (byte[])a.Clone();
            node.Value = tmp;
            // The index is only stored as Sub. It does not position the node, which is appended in
            // call order.
            node.Sub = index;
            rootNode.addNode(node);
        }

        /// <summary>
        /// Add byte[ ] element.
        /// Between byte[ ] elements, specifying a key and distinguishing.
        /// In that case, the key is removed inevitably.
        /// Therefore, take care about the key for the element.
        /// It in the case that should not be removed by all means is been "addTaggedBytes(byte[ ] a, int index)" keeping key unceremoniously?.
        /// </summary>
        public virtual void addTaggedBytes(sbyte[] a, string tag)
        {
            if (rootNode == null && proc == null)
            {
                rootNode = new CxsNodeList(this);
                type = CDATA_TYPE_BYTES;
            }
            CxsNode node = new CxsNode(this);
            sbyte[] tmp = (sbyte[])a.Clone();
            node.Value = tmp;
            // With key "abc", tag "abc12" is stored as "12" and tag "x1" stays "x1". A null tag
            // throws when a key is set.
            if (key == null)
            {
                node.Sub = tag;
            }
            else
            {
                if (tag.StartsWith(key))
                {
                    node.Sub = tag.Substring(key.Length);
                }
                else
                {
                    node.Sub = tag;
                }
            }
            rootNode.addNode(node);
        }

        /// <summary>
        /// Add String element.
        /// </summary>
        public virtual void addString(string value)
        {
            if (rootNode == null && proc == null)
            {
                rootNode = new CxsNode(this);
                proc = new CxpString(this);
                type = CDATA_TYPE_STRING;
            }
            rootNode.Value = proc.cast(value);
        }

        /// <summary>
        /// Add String element.
        /// Between element Strings, specifying a key and distinguishing.
        /// In that case, the key is removed inevitably.
        /// Therefore, take care about the key for the element.
        /// It in the case that should not be removed by all means is been "addString(String value, Object sub)"
        /// keeping the key unceremoniously?.
        /// </summary>
        public virtual void addString(string value, int index)
        {
            if (rootNode == null && proc == null)
            {
                rootNode = new CxsNodeList(this);
                proc = new CxpString(this);
                type = CDATA_TYPE_STRING;
            }
            CxsNode node = new CxsNode(this);
            // This is only valid when the object started as a string object. If the first add was
            // of another kind, proc is null and this throws, or proc is CxpInteger and this stores
            // null.
            node.Value = proc.cast(value);
            node.Sub = index;
            rootNode.addNode(node);
        }

        /// <summary>
        /// Add Number(int) element.
        /// </summary>
        public virtual void addInt(int value, int index)
        {
            // Silently ignored when the object already holds another kind.
            if (initIntegerList())
            {
                CxsNode node = new CxsNode(this);
                node.Value = proc.cast(value);
                node.Sub = index;
                rootNode.addNode(node);
            }
        }

        /// <summary>
        /// Add a number of object.
        /// Number data of the return source documents will be stored in the object that can not be changed,
        /// cast it to integer and it uses it to return.
        /// Number data of the assignment destination documents are stored in the case that can be changed.
        /// </summary>
        public virtual void addInt(int value)
        {
            if (initIntegerNode())
            {
                rootNode.Value = proc.cast(value);
            }
        }

        public virtual void addInteger(ref int value)
        {
            if (initIntegerNode())
            {
                rootNode.Value = value;
            }
        }

        public virtual void addInteger(ref int value, int index)
        {
            if (initIntegerList())
            {
                CxsNode node = new CxsNode(this);
                node.Value = value;
                node.Sub = index;
                rootNode.addNode(node);
            }
        }

        /// <summary>
        /// Returns true when the object already is, or has just become, an integer object.
        /// </summary>
        private bool initIntegerNode()
        {
            if (rootNode == null && proc == null)
            {
                rootNode = new CxsNode(this);
                proc = new CxpInteger(this);
                type = CDATA_TYPE_INTEGER;
            }
            else if (type != CDATA_TYPE_INTEGER)
            {
                return false;
            }
            return true;
        }

        private bool initIntegerList()
        {
            if (rootNode == null && proc == null)
            {
                rootNode = new CxsNodeList(this);
                proc = new CxpInteger(this);
                type = CDATA_TYPE_INTEGER;
            }
            else if (type != CDATA_TYPE_INTEGER)
            {
                return false;
            }
            return true;
        }

        private class CxpString : CxProcess
        {
            private ContextData enclosingInstance;

            public CxpString(ContextData enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }

            private void InitBlock(ContextData enclosingInstance)
            {
                this.enclosingInstance = enclosingInstance;
            }

            public ContextData Enclosing_Instance
            {
                get
                {
                    return enclosingInstance;
                }
            }

            public override object cast(string value)
            {
                return value;
            }

            public virtual string cast(sbyte[] bytes)
            {
                return new string(ConvertingExtensions.ToByteArray(bytes).ToCharArray());
            }

            public override sbyte[] castDown(object value)
            {
                StringBuilder str = new StringBuilder((string)value);
                int len = str.Length;
                sbyte[] ret = new sbyte[len];
                for (int i = 0; i < len; i++)
                {
                    // Each char is narrowed to one sbyte, so only chars up to 0x7F keep their
                    // value; 'A' gives 65.
                    ret[i] = (sbyte)str[i];
                }
                return ret;
            }
        }

        private class CxpInteger : CxProcess
        {
            private ContextData enclosingInstance;

            public CxpInteger(ContextData enclosingInstance)
            {
                InitBlock(enclosingInstance);
            }

            private void InitBlock(ContextData enclosingInstance)
            {
                this.enclosingInstance = enclosingInstance;
            }

            public ContextData Enclosing_Instance
            {
                get
                {
                    return enclosingInstance;
                }
            }

            public override object cast(int value)
            {
                return value;
            }

            /// <summary>
            /// Decodes big-endian with each byte signed: {1, 2} gives 258 and {1, -1} gives 255. An
            /// empty array gives CDATA_INTEGER_ERROR, and more than four bytes give -1.
            /// </summary>
            public virtual int cast(sbyte[] bytes)
            {
                int ret = 0;
                if (bytes.Length <= 4)
                {
                    int i = 0;
                    switch (bytes.Length)
                    {
                        case 4: ret += bytes[i]; i++; goto case 3;

                        case 3: ret *= 256; ret += bytes[i]; i++; goto case 2;

                        case 2: ret *= 256; ret += bytes[i]; i++; goto case 1;

                        case 1: ret *= 256; ret += bytes[i]; i++; break;

                        default: ret = CDATA_INTEGER_ERROR; break;
                    }
                    return ret;
                }
                return -1;
            }

            /// <summary>
            /// Integers have no byte form, so getBytes on an integer object returns null.
            /// </summary>
            public override sbyte[] castDown(object value)
            {
                return null;
            }
        }

        /// <summary>
        /// Distinct from the -1 returned for an over-long array and for a missing node.
        /// </summary>
        public const int CDATA_INTEGER_ERROR = -9999;
        #endregion
    }
}
