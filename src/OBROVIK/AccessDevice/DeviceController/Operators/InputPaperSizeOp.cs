/*
 * Reads and writes the paper size of each input tray over SNMP. The low four bits of the model's
 * logic type choose the keys used: 1 is dial plus feed dimensions, 2 is feed dimensions only, 3 is
 * size index with select mode, and 4 is size index only. The higher bits become a mask, tested
 * against each paper size's table entry to decide whether a name carries the "-R" mark.
 * GetProperty sends one GET per key into cxDataArray, and toRequestResult turns those replies into
 * names through InputPaperSize. SetProperty turns the requested name into a code through
 * ModelHandler, writes it with SET, and builds its reply the same way.
 */
using System;
using System.Collections;

using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;

namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Obtains the paper size set in the device
    /// 給紙トレイにセットしている用紙サイズを取得する
    /// Object ID: 5401
    /// </summary>
    public class InputPaperSizeOp : OperatorImpl
    {
        private const string PARAM_INDEX = "index";

        /// <summary>
        /// Both are appended, in this order, to every SET message as index values.
        /// </summary>
        private static int hrDeviceIndex = 1;
        private static int kcprtInputIndex = 1;

        /// <summary>
        /// Unit values compared with prtInputDimUnit in byAreaSize. 3 selects the inch table and 4
        /// the millimetre table. In the Printer MIB these units are ten-thousandths of an inch and
        /// micrometres.
        /// </summary>
        private const int INCH_SIZE = 3;
        private const int MILI_SIZE = 4;
        /// <summary>
        /// Dial values: -1 sends the row to the area calculation, and 0 sends it to the other-dial
        /// key.
        /// </summary>
        private const int DIAL_OTHER = 0;
        private const int DIAL_NOT_SUPPORT = -1;

        /// <summary>
        /// These serve twice. In byAreaSize they are feed-dimension values meaning Other and
        /// Unknown. In setPaperSize they are the size codes for Auto (Inch) and Auto (Metric).
        /// </summary>
        private const int OTHER_VALUE = -1;
        private const int UNKNOWN_VALUE = -2;
        /// <summary>
        /// Size-index value that logic types 3 and 4 report as Unknown.
        /// </summary>
        private const int SPSZ_UNKNOWN = 254;
        private const string UNKNOWN = "Unknown";
        private const string OTHER = "Other";

        /// <summary>
        /// combined from propIt and the bit　right 4bits
        /// </summary>
        private const int MASK_LOGICTYPE = 0x0F;
        /// <summary>
        /// Keeps every bit above the low four. Example: a logic type of 0x23 gives logicType 3 and
        /// a rotate mask of 0x20.
        /// </summary>
        private const int MASK_ROTATENAMEINDEX = unchecked((int)0xFFFFFFF0);
        /// <summary>
        /// rotate sign
        /// </summary>
        private const string ROTATESTRING = "-R";
        private const string REPLACESTRING = "";

        //rotatable PaperSize
        private static string ROTATIBLE_PAPERSIZE = "Letter,A4,B5,A5,Statement,16K";

        /// <summary>
        /// Slots shared by keyArray and cxDataArray, so each reply is stored at the index of the
        /// key that produced it.
        /// </summary>
        private const int INDEX_UNIT = 0;
        private const int INDEX_FEED = 1;
        private const int INDEX_XFEED = 2;
        private const int INDEX_DIAL = 3;
        private const int INDEX_OTHERDIAL = 4;
        private const int INDEX_PAPERSIZE_SPSZ = 5;
        private const int INDEX_INPUT_SELECT_MODE = 6;

        public String[] keyArray;
        private ContextData[] cxDataArray;

        private bool containsIndex = false;
        /// <summary>
        /// Filled from originalLogicType at the start of each Get or Set. hasRotateName depends on
        /// it.
        /// </summary>
        private int rotateNameIndex;

        private ArrayList sizeList;

        /// <summary>
        /// Caches the full logic type, high bits included, on first use; -1 means not yet set. This
        /// keeps the high bits available after logicType has been masked in place.
        /// </summary>
        private int originalLogicType = -1;

        /// <summary>
        /// Queried in SetProperty for the tray list passed to setPaperSize.
        /// </summary>
        private readonly InputTrayNameOp inputModelName = new InputTrayNameOp();

        /// <summary>
        /// Construct instance.
        /// </summary>
        public InputPaperSizeOp()
        {
            propID = 5401;

            keyArray = new String[7];
            keyArray[INDEX_UNIT] = "prtInputDimUnit";
            keyArray[INDEX_FEED] = "prtInputMediaDimFeedDirChosen";
            keyArray[INDEX_XFEED] = "prtInputMediaDimXFeedDirChosen";
            keyArray[INDEX_DIAL] = "kcprtInputDialPaperSize";
            keyArray[INDEX_OTHERDIAL] = "kcprtInputOtherPaperSize";
            keyArray[INDEX_PAPERSIZE_SPSZ] = "kcprnInputPaperSizeIndex";
            keyArray[INDEX_INPUT_SELECT_MODE] = "kcprtInputMediaSelectMode";
        }

        /// <summary>
        /// Get the list of paper sizes.
        /// </summary>
        private ArrayList InputPaperSize
        {
            get
            {
                int propSize = 0;
                ModelHandler handler = ModelHandler.getModelHandler();
                // Obtain and keep the paper size list from the model handler
                sizeList = handler.PaperSizeMapList;

                // Set properties
                if (logicType == 3 || logicType == 4)
                {
                    propSize = cxDataArray[INDEX_PAPERSIZE_SPSZ].Count;
                }
                else
                {
                    propSize = cxDataArray[INDEX_UNIT].Count;
                }

                // Vector to contain the paper size for the output
                ArrayList listPaperSize = ArrayList.Synchronized(new ArrayList(propSize));

                for (int i = 0; i < propSize; i++)
                {
                    switch (logicType)
                    {
                        case 1:
                            // "Dial" attribute is enabled. Check the Dial
                            int tmpDial = cxDataArray[INDEX_DIAL].getIntegerAt(i);

                            string dialPaperName;
                            //-1(0xFF)の場合は、Area size  
                            if (DIAL_NOT_SUPPORT.Equals(tmpDial))
                            {
                                dialPaperName = byAreaSize(i);
                            }
                            //0(0x00)の場合は、XFeed Direction Chosen と Feed Direction Chose でサイズを判断
                            else if (DIAL_OTHER.Equals(tmpDial))
                            {
                                int tmpOther = cxDataArray[INDEX_OTHERDIAL].getIntegerAt(i);// Value from MIB
                                dialPaperName = handler.getPaperSize(tmpOther); //value to name
                                dialPaperName= checkRotatebyString(dialPaperName);
                            }
                            else
                            {
                                dialPaperName = handler.getPaperSize(tmpDial); //value to name
                                dialPaperName = checkRotatebyString(dialPaperName);
                            }

                            // A code with no name in ModelHandler is reported as "Unknown".
                            if (dialPaperName == null)
                            {
                                dialPaperName = UNKNOWN;
                            }
                            listPaperSize.Add(dialPaperName);
                            break;

                        case 2:
                            // "Dial" attribute is NOT enabled. Check the inch or mm sizes
                            string paperDimName = byAreaSize(i);
                            listPaperSize.Add(paperDimName);
                            break;

                        case 3:
                            //"Dial" and size values attribute is enabled, no unknown;
                            int selecmode = -1;
                            if (cxDataArray[INDEX_INPUT_SELECT_MODE] != null)
                            {
                                selecmode = cxDataArray[INDEX_INPUT_SELECT_MODE].getIntegerAt(i);
                            }
                            string access = handler.getLogicAttribute(propID, modelName);
                            String tmpName = String.Empty;
                            // The Auto names can appear only on the first row, and only when the
                            // select mode is positive and the logic attribute is not "ro". Mode 1
                            // gives Auto (Inch) and mode 2 gives Auto (Metric). Any other positive
                            // mode leaves an empty name. A missing select-mode reply keeps the
                            // mode at -1, so the size index is used.
                            if (selecmode > 0 && !access.Equals("ro") && i <= 0)
                            {
                                //Auto select only accept by a bit of selecmode, maybe,
                                if (selecmode == 1)
                                {
                                    tmpName = "Auto (Inch)";
                                }
                                else if (selecmode == 2)
                                {
                                    tmpName = "Auto (Metric)";
                                }
                            }
                            else
                            {
                                // 254 reads as Unknown, as does a code with no name. Any other
                                // name has its "-R" mark toggled by the table mask.
                                int tmpSpsz = cxDataArray[INDEX_PAPERSIZE_SPSZ].getIntegerAt(i);
                                if (tmpSpsz.Equals(SPSZ_UNKNOWN))
                                {
                                    tmpName = UNKNOWN;
                                }
                                else
                                {
                                    tmpName = handler.getPaperSize(tmpSpsz);
                                    if (tmpName == null)
                                    {
                                        tmpName = UNKNOWN;
                                    }
                                    else
                                    {
                                        tmpName= checkRotatebyString(tmpName);
                                    }
                                }
                            }
                            listPaperSize.Add(tmpName);
                            break;

                        case 4:
                            //no dial support
                            int tmpValue = cxDataArray[INDEX_PAPERSIZE_SPSZ].getIntegerAt(i);
                            String showValue;
                            if (tmpValue.Equals(SPSZ_UNKNOWN))
                            {
                                showValue = UNKNOWN;
                            }
                            else
                            {
                                showValue = handler.getPaperSize(tmpValue);
                                if (showValue == null)
                                {
                                    showValue = UNKNOWN;
                                }
                                else if (hasRotateString(showValue))
                                {
                                    showValue=deleteRotateString(showValue);
                                }
                                else if (isRotablePaperSize(showValue))
                                {
                                    showValue=addRotateString(showValue);
                                }
                            }
                            listPaperSize.Add(showValue);
                            break;

                        default:
                            listPaperSize.Add(UNKNOWN);
                            break;
                    }
                }

                return listPaperSize;
            }
        }

        /// <summary>
        /// True when the name occurs anywhere in the comma-separated list, for example "A5" or
        /// "16K".
        /// </summary>
        private bool isRotablePaperSize(string paperSize)
        {
            return (ROTATIBLE_PAPERSIZE.IndexOf(paperSize)==-1)?false:true;
        }

        /// <summary>
        /// Return adaptor list, it supports Snmp.
        /// </summary>
        /// <returns></returns>
        public override string[] GetAdaptorType()
        {
            return (new string[] { "Snmp" });
        }

        /// <summary>
        /// Gets paper size.
        /// </summary>
        /// <param name="idparam"></param>
        /// <returns></returns>
        public override RequestResult GetProperty(Object idparam)
        {
            // On the first call only: when this instance serves property 5426, the full logic type
            // is taken from the model's entry for 5401; otherwise it is this operator's own
            // logicType.
            if (originalLogicType < 0)
            {
                if (propID==5426)
                {
                    originalLogicType = ModelHandler.getModelHandler().getLogicType(5401, modelName);
                }
                else
                {
                    originalLogicType = this.logicType;
                }
            }

            // The rotate mask comes from the cached value because logicType is overwritten with
            // its low four bits on the next line.
            rotateNameIndex = (originalLogicType & MASK_ROTATENAMEINDEX);
            logicType = (logicType & MASK_LOGICTYPE);

            if (!IsValid())
            {
                return null;
            }

            RequestResult result = null;

            // A fresh array is made per request, so the slot of a key not sent for this logic type
            // stays null.
            cxDataArray = new ContextData[keyArray.Length];
            if (null!=idparam && ((Hashtable)idparam).ContainsKey(PARAM_INDEX))
            {
                containsIndex = true;
            }

            switch (logicType)
            {
                // Reads stop at the first failed key and return its error, so all five must
                // succeed for a type 1 reply.
                case 1: //platform for dial
                    result = sendMessage(INDEX_UNIT, (Hashtable)idparam, target, null);
                    if (null != result)
                    {
                        return result;
                    }
                    result = sendMessage(INDEX_FEED, (Hashtable)idparam, target, null);
                    if (null != result)
                    {
                        return result;
                    }
                    result = sendMessage(INDEX_XFEED, (Hashtable)idparam, target, null);
                    if (result != null)
                    {
                        return result;
                    }
                    result = sendMessage(INDEX_DIAL, (Hashtable)idparam, target, null);
                    if (result != null)
                    {
                        return result;
                    }
                    result = sendMessage(INDEX_OTHERDIAL, (Hashtable)idparam, target, null);
                    if (result != null)
                    {
                        return result;
                    }
                    break;

                case 2: //platform for areasize
                    result = sendMessage(INDEX_UNIT, (Hashtable)idparam, target, null);
                    if (null != result)
                    {
                        return result;
                    }
                    result = sendMessage(INDEX_FEED, (Hashtable)idparam, target, null);
                    if (null != result)
                    {
                        return result;
                    }
                    result = sendMessage(INDEX_XFEED, (Hashtable)idparam, target, null);
                    if (result != null)
                    {
                        return result;
                    }
                    break;

                case 3:
                    // This read's error result is overwritten by the size-index read, so only a
                    // failed index read aborts. Whatever the context returned is still stored for
                    // InputPaperSize.
                    result = sendMessage(INDEX_INPUT_SELECT_MODE, (Hashtable)idparam, target, null);

                    result = sendMessage(INDEX_PAPERSIZE_SPSZ, (Hashtable)idparam, target, null);
                    if (null != result)
                    {
                        return result;
                    }
                    break;

                case 4:
                    result = sendMessage(INDEX_PAPERSIZE_SPSZ, (Hashtable)idparam, target, null);
                    if (null != result)
                    {
                        return result;
                    }
                    break;

                // A logic type outside 1 to 4 is reported as an unexpected response before
                // anything is sent.
                default:
                    return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }

            return toRequestResult();
        }

        /// <summary>
        /// Sets paper size.
        /// </summary>
        /// <param name="idparam"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override RequestResult SetProperty(Object idparam, object value)
        {
            // Unlike GetProperty, there is no 5426 case here: the cached value is this operator's
            // own logic type.
            if (originalLogicType < 0)
            {
                originalLogicType = this.logicType;
            }

            rotateNameIndex = (originalLogicType & MASK_ROTATENAMEINDEX);
            logicType = (logicType & MASK_LOGICTYPE);

            if (!IsValid())
            {
                return null;
            }

            RequestResult result = null;

            // A read-only property fails before any device traffic.
            if (false == this.isWritable)
            {
                result = new ErrorResult(Operator_Fields.OP_READ_ONLY);
                return result;
            }

            inputModelName.SetAdaptor(this.adaptor);
            inputModelName.SetTarget(this.target);
            // listInputName must be non-null, because its VectorValue is read without a check.
            RequestResult listInputName = inputModelName.GetProperty(idparam);

            int sizeCode = setPaperSize(listInputName.VectorValue, value);
            
            cxDataArray = new ContextData[keyArray.Length];
            switch (logicType)
            {
                // Every key of the type is written with the same size code, in order. The first
                // failure returns its error, and earlier writes stay in place.
                case 1:
                    result = sendMessage(INDEX_UNIT, (Hashtable)idparam, target, sizeCode);
                    if (null != result)
                    {
                        return result;
                    }
                    result = sendMessage(INDEX_FEED, (Hashtable)idparam, target, sizeCode);
                    if (null != result)
                    {
                        return result;
                    }
                    result = sendMessage(INDEX_XFEED, (Hashtable)idparam, target, sizeCode);
                    if (result != null)
                    {
                        return result;
                    }
                    result = sendMessage(INDEX_DIAL, (Hashtable)idparam, target, sizeCode);
                    if (result != null)
                    {
                        return result;
                    }
                    result = sendMessage(INDEX_OTHERDIAL, (Hashtable)idparam, target, sizeCode);
                    if (result != null)
                    {
                        return result;
                    }
                    break;

                case 2:
                    result = sendMessage(INDEX_UNIT, (Hashtable)idparam, target, sizeCode);
                    if (null != result)
                    {
                        return result;
                    }
                    result = sendMessage(INDEX_FEED, (Hashtable)idparam, target, sizeCode);
                    if (null != result)
                    {
                        return result;
                    }
                    result = sendMessage(INDEX_XFEED, (Hashtable)idparam, target, sizeCode);
                    if (result != null)
                    {
                        return result;
                    }
                    break;

                case 3:
                    // Auto sizes are written as the select mode: Auto (Metric) maps to -2 and is
                    // written as 2, and Auto (Inch) maps to -1 and is written as 1. The index and
                    // mode are then read back so the reply reflects the new state. A failed write
                    // is returned before the reads.
                    if (sizeCode == UNKNOWN_VALUE || sizeCode==OTHER_VALUE)
                    {
                        decimal v = Math.Abs(sizeCode);
                        result = sendMessage(INDEX_INPUT_SELECT_MODE, (Hashtable)idparam, target, (int)v);
                        if (null != result)
                        {
                            return result;
                        }
                        result = sendMessage(INDEX_PAPERSIZE_SPSZ, (Hashtable)idparam, target, null);
                        result = sendMessage(INDEX_INPUT_SELECT_MODE, (Hashtable)idparam, target, null);
                    }
                    else
                    {
                        result = sendMessage(INDEX_PAPERSIZE_SPSZ, (Hashtable)idparam, target, sizeCode);
                        if (null != result)
                        {
                            return result;
                        }
                        result = sendMessage(INDEX_INPUT_SELECT_MODE, (Hashtable)idparam, target, null);
                    }
                    if (null != result)
                    {
                        return result;
                    }
                    break;

                // Only the size index is written for logic type 4.
                case 4:
                    result = sendMessage(INDEX_PAPERSIZE_SPSZ, (Hashtable)idparam, target, sizeCode);
                    if (null != result)
                    {
                        return result;
                    }
                    break;

                default:
                    return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }

            // The reply is built from what the context returned for the messages just sent, using
            // the same conversion as a read.
            return toRequestResult();
        }

        /// <summary>
        /// The index list comes from the unit reply for types 1 and 2 and from the size-index reply
        /// for 3 and 4. These are the same replies that set the row count in InputPaperSize.
        /// </summary>
        private RequestResult toRequestResult()
        {
            RequestResult result;

            int propIndex;
            switch (logicType)
            {
                case 1:
                    propIndex = INDEX_UNIT;
                    break;
                case 2:
                    propIndex = INDEX_UNIT;
                    break;
                case 3:
                    propIndex = INDEX_PAPERSIZE_SPSZ;
                    break;
                case 4:
                    propIndex = INDEX_PAPERSIZE_SPSZ;
                    break;
                default:
                    return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }

            ArrayList indexList = cxDataArray[propIndex].SubList;// Index values from getPropV()
            ArrayList paperSizes = this.InputPaperSize; // Convert to string array

            if (null != paperSizes)
            {
                result = new RequestResult(paperSizes);
                result.Index = indexList;
            }
            else
            {
                result = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }

            return result;
        }

        /// <summary>
        /// Only the first element of value is read, as a string, so value must be a non-empty
        /// enumerable. Auto (Metric) becomes -2 and Auto (Inch) becomes -1. Other names pass
        /// through checkRotatebyString before getPaperSizeCode. Because that call toggles the mark,
        /// a name whose table entry has the rotate bit is looked up in the opposite form: "A4-R" is
        /// looked up as "A4", and "A4" as "A4-R".
        /// </summary>
        private int setPaperSize(ArrayList modelNames, object value)
        {
            int sizeCode = 0;
            string paperSize = "";
            System.Collections.IEnumerator enumerater = (value as System.Collections.IEnumerable).GetEnumerator();
            enumerater.MoveNext();

            paperSize = enumerater.Current.ToString();
            if (paperSize.Equals("Auto (Metric)"))
            {
                sizeCode = UNKNOWN_VALUE;
            }
            else if (paperSize.Equals("Auto (Inch)"))
            {
                sizeCode = OTHER_VALUE;
            }
            else
            {

                //bug26521 217_340mm
                if (paperSize.Equals("216 x 340 mm"))
                {
                    paperSize = paperSize.Replace("216 x 340 mm", "8.5x13.5");
                    sizeCode = ModelHandler.getModelHandler().getPaperSizeCode(paperSize);
                }

                //Cut the rotate sign because paper size name have not the sign
                sizeCode = ModelHandler.getModelHandler().getPaperSizeCode(checkRotatebyString(paperSize));
              
            }
            return sizeCode;
        }

        /// <summary>
        /// Names a row from its dimensions. A feed or cross-feed value of -1 gives Other; this is
        /// checked before -2, which gives Unknown, so -1 with -2 gives Other. Unit 3 uses the inch
        /// table, 4 the millimetre table, and any other unit gives Unknown.
        /// </summary>
        private string byAreaSize(int index)
        {
            int unitValue = 0;
            int dimFeedDirChosen = 0;
            int dimXFeedDirChosen = 0;
            unitValue = cxDataArray[INDEX_UNIT].getIntegerAt(index);
            dimFeedDirChosen = cxDataArray[INDEX_FEED].getIntegerAt(index);
            dimXFeedDirChosen = cxDataArray[INDEX_XFEED].getIntegerAt(index);

            if (OTHER_VALUE.Equals(dimFeedDirChosen) || OTHER_VALUE.Equals(dimXFeedDirChosen))
            {
                return OTHER;
            }

            if (UNKNOWN_VALUE.Equals(dimFeedDirChosen) || UNKNOWN_VALUE.Equals(dimXFeedDirChosen))
            {
                return UNKNOWN;
            }

            if (INCH_SIZE.Equals(unitValue))
            {
                return calcAreabyInch(dimFeedDirChosen, dimXFeedDirChosen);
            }
            else if (MILI_SIZE.Equals(unitValue))
            {
                return calcAreabyMili(dimFeedDirChosen, dimXFeedDirChosen);
            }
            else
            {
                return UNKNOWN;
            }
        }

        /// <summary>
        /// Each dimension is divided by 10 with integer division before multiplying. Example: feed
        /// 110000 and cross-feed 85000 give 11000 × 8500 = 93,500,000. The first sizeList table's
        /// keys are walked in ascending order. At the first key above the area, the previous key is
        /// chosen if it is strictly closer, otherwise this key, so ties go to the larger key.
        /// Example with keys 100 and 200: area 140 picks 100 and area 150 picks 200. An area at or
        /// above every key finds nothing and returns Unknown.
        /// </summary>
        private string calcAreabyInch(int dimFeedDirChosen, int dimXFeedDirChosen)
        {
            int areaSize = 0;
            int iValue = 0;
            int tmpValue = 0;
            string paperName = null;
            SortedList sortInchSize = (SortedList)sizeList[0];

            areaSize = dimFeedDirChosen / 10 * (dimXFeedDirChosen / 10);

            System.Collections.IEnumerator enumInch = sortInchSize.Keys.GetEnumerator();
            while (enumInch.MoveNext())
            {
                // On the first key the previous value is still 0. An area closer to 0 than to the
                // smallest key therefore looks up key 0, which gives null unless 0 is a key, and
                // the result is Unknown.
                tmpValue = iValue;
                iValue = (int)enumInch.Current;
                if (iValue > areaSize)
                {
                    if (iValue - areaSize > areaSize - tmpValue)
                    {
                        paperName = (string)sortInchSize[tmpValue];
                        break;
                    }
                    else
                    {
                        paperName = (string)sortInchSize[iValue];
                        break;
                    }
                }
            }

            if (null == paperName)
            {
                return UNKNOWN;
            }
            else
            {
                return checkRotatebySides(paperName, dimXFeedDirChosen, dimFeedDirChosen);
            }
        }

        /// <summary>
        /// Same nearest-key search over the second sizeList table, with each dimension divided by
        /// 1000. Example: 297000 by 210000 gives 297 × 210 = 62370. The cross-feed value is passed
        /// as x to the rotate check.
        /// </summary>
        private string calcAreabyMili(int dimFeedDirChosen, int dimXFeedDirChosen)
        {
            int areaSize = 0;
            int iValue = 0;
            int tmpValue = 0;
            string paperName = null;
            SortedList sortMiliSize = (SortedList)sizeList[1];

            areaSize = dimFeedDirChosen / 1000 * (dimXFeedDirChosen / 1000);

            System.Collections.IEnumerator enumInch = sortMiliSize.Keys.GetEnumerator();
            while (enumInch.MoveNext())
            {
                tmpValue = iValue;
                iValue = (int)enumInch.Current;
                if (iValue > areaSize)
                {
                    if (iValue - areaSize > areaSize - tmpValue)
                    {
                        paperName = (string)sortMiliSize[tmpValue];
                        break;
                    }
                    else
                    {
                        paperName = (string)sortMiliSize[iValue];
                        break;
                    }
                }
            }

            if (null == paperName)
            {
                return UNKNOWN;
            }
            else
            {
                return checkRotatebySides(paperName, dimXFeedDirChosen, dimFeedDirChosen);
            }
        }

        //PaperSize情報にRotateフラグがついていれば、　ＸとＹのサイズを比較しその大小にあわせて、Rotateフラグを足すか削除する。
        private string checkRotatebySides(string paperSizeName, int x, int y)
        {
            //紙サイズ情報にRotate表記があることを調べる
            if (hasRotateName(paperSizeName))
            {
                // With the table bit set, the name stays plain when the cross-feed side is
                // strictly longer, and gets "-R" otherwise, equal sides included. Example: A4 with
                // cross-feed 297000 and feed 210000 stays "A4"; with the sides swapped it becomes
                // "A4-R".
                if (isLongSide(x, y))
                {
                    return paperSizeName;
                }
                else
                {
                    return addRotateString(paperSizeName);
                }
            }
            else
            {
                return paperSizeName;
            }
        }
        //紙サイズ情報にRotateフラグがついていれば、送信した紙サイズに文字から＋-Rの有無に合わせて足す、無条件かもしれないが今あわせる
        private string checkRotatebyString(string paperSizeName)
        {
            // The base name, without "-R", is what gets looked up, so both forms resolve to the
            // same table entry; the mark is then toggled. A code with no name stays null.
            if (paperSizeName != null && hasRotateName(deleteRotateString(paperSizeName)))
            {
                // Example: with Letter's table bit set, "Letter" becomes "Letter-R" and "Letter-R"
                // becomes "Letter". Without the bit, either form is returned unchanged.
                if (hasRotateString(paperSizeName))
                {
                    return deleteRotateString(paperSizeName);
                }
                else
                {
                    return addRotateString(paperSizeName);
                }
            }
            else
            {
                return paperSizeName;
            }
        }

        //ペーパーサイズに－Ｒがつくか
        private bool hasRotateName(string paperSizeName)
        {
            // The entry is parsed as an integer and ANDed with rotateNameIndex. A mask of 0 makes
            // every name non-rotating, and a missing entry also means no mark. A non-numeric entry
            // makes Int32.Parse throw.
            string tableData = ModelHandler.getModelHandler().getTableData(5401, paperSizeName);
            if (tableData == null)
            {
                return false;
            }
            if (((Int32.Parse(tableData)) & rotateNameIndex) == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        //XYを比べてX算のほうが大きいかどうかを返す True Xが大きい False Yが大きい
        private bool isLongSide(int x, int y)
        {
            // Equal sides count as not long.
            if (x.CompareTo(y) <= 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        //-Ｒフラグがあるか
        private bool hasRotateString(string paperSizeName)
        {
            // Matches "-R" anywhere in the name, not only at the end.
            if (paperSizeName.IndexOf(ROTATESTRING) == -1)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        //-Ｒフラグを消す
        private string deleteRotateString(string paperSizeName)
        {
            // Removes every occurrence of "-R".
            return paperSizeName.Replace(ROTATESTRING, REPLACESTRING);
        }

        //-ｒをつける
        private string addRotateString(string paperSizeName)
        {
            return paperSizeName + ROTATESTRING;
        }
        /// <summary>
        /// A null value makes a GET carrying only idparam. Any other value makes a SET that also
        /// carries the two fixed indexes and the value. Either way the reply goes into the slot for
        /// index. Returns null on success, or an ErrorResult when the context reports an error.
        /// </summary>
        private ErrorResult sendMessage(int index, Hashtable idparam, Target dt, object value)
        {
            AdaptorMessage message;
            message = AdaptorMessage.create(adaptor);
            message.Key = keyArray[index];
            if (value == null)
            {
                message.setType(AdaptorMessage.GET);
                message.setParameter(idparam);
            }
            else
            {
                message.setType(AdaptorMessage.SET);
                message.addIndex(hrDeviceIndex);
                message.addIndex(kcprtInputIndex);
                message.setParameter(idparam);
                message.Value = value;
            }
            cxDataArray[index] = context.sendMessage(adaptor, dt, message);

            ErrorObject errObj = context.getError();
            if (errObj.Error)
            {
                return new ErrorResult(errObj);
            }

            return null;
        }
    }
}
