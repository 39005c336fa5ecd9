/*
 * Presents each input tray's media type as a name, built on an integer-array read of property
 * 5402. GetProperty first calls initMediaNames, which builds the code-to-name table handed to
 * setValuesTable. The table comes from the MediaNameOp and MediaTypeValueOp replies, or from a UI
 * parameter list when that fails. The base read then passes each integer through convertGetValue.
 * SetProperty rebuilds the table, then either validates tray-keyed name pairs and reorders them
 * against the InputTrayNameOp list, or clears entries beyond the device's tray count, before the
 * base write, where parseSetValue turns names back into positions. mediaNameOp,
 * inputMediaTypeValue and inputModelName take this operator's adaptor and target just before each
 * query.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using OBROVIK.Utility.Common.Log;
using Microsoft.Extensions.Logging;

namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Obtains the media type set in the device.
    /// セットしている給紙トレイのメディアタイプを取得
    /// Object ID: 5402
    /// </summary>
    /// <remarks>
    /// アンサーバック形式(デバイス → アプリケ-ション)
    /// 項目数:3桁[001～003](10進数表記,1～1000) + 
    /// メディアタイプ情報:4桁[0001～0FA0](16進数表記,0x0001～0x0FA0)
    /// ※メディアタイプ情報は"0x0001～0x0FFF(ベンダ系)"の間で指定
    /// 給紙口が無い場合、項目数は0
    /// Example
    /// → 001
    /// → 001:0002
    /// → 002
    /// → 001:0008
    /// → 002:0008
    /// </remarks>
    public class InputMediaTypeOp : TemplateIntArrayOp
    {
        /// <summary>
        /// Output logger.
        /// </summary>
        private static readonly ILogger<InputMediaTypeOp> logger = Logger.Create<InputMediaTypeOp>();

        /// <summary>
        /// Set by initMediaNames when the MediaTypeValueOp reply and the MediaNameOp name list
        /// differ in length. Nothing resets it, so it stays true for the life of the instance.
        /// While it is true, positions 8 and above are shifted by one in convertGetValue and
        /// parseSetValue.
        /// </summary>
        private bool notSupport_Rough = false;


        /// <summary>
        /// Construct instance.
        /// </summary>
        public InputMediaTypeOp()
            : base(5402, "kcprtInputMediaTypeIndex", 1)
        {

        }

        /// <summary>
        /// Helper operators, bound in init to this model. parametOp is the fallback source of names
        /// when the MediaNameOp reply cannot be used.
        /// </summary>
        private readonly UiSupportedParameterOp parametOp = new UiSupportedParameterOp();
        private readonly MediaNameOp mediaNameOp = new MediaNameOp();
        private readonly InputTrayNameOp inputModelName = new InputTrayNameOp();
        private readonly MediaTypeValueOp inputMediaTypeValue = new MediaTypeValueOp();

        /// <summary>
        /// Initialize with given modelname and propID.
        /// </summary>
        /// <param name="modelName">Model name.</param>
        /// <param name="propID">Prop ID.</param>
        /// <returns></returns>
        public override int init(string modelName, int propID)
        {
            // parametOp starts on this operator's own property ID, and the fallback in
            // initMediaNames later moves it to 2104168 for good. The other helpers get fixed IDs.
            // Only the base init's return value is passed back.
            parametOp.init(modelName, propID);
            mediaNameOp.init(modelName, 5500);
            inputModelName.init(modelName, 5422);
            inputMediaTypeValue.init(modelName, 5509);

            return base.init(modelName, propID);
        }

        /// <summary>
        /// The names come from element 0 of the MediaNameOp reply and the integer codes from
        /// element 2. A pair is kept only when the code is an Int32 and the name a string, and only
        /// up to the shorter of the two lists. Any exception inside the try lands in the catch,
        /// which builds the table from the UI parameter list instead. This includes a null reply,
        /// an invalid reply, or a duplicate code rejected by Dictionary.Add.
        /// </summary>
        private void initMediaNames(object idparam)
        {
            try
            {
                mediaNameOp.SetAdaptor(this.adaptor);
                mediaNameOp.SetTarget(this.target);

                inputMediaTypeValue.SetAdaptor(this.adaptor);
                inputMediaTypeValue.SetTarget(this.target);

                RequestResult inputMediaTypeValues = inputMediaTypeValue.GetProperty(idparam);

                RequestResult mediaTypes = mediaNameOp.GetProperty(idparam);
                if (mediaTypes != null && !(mediaTypes is ErrorResult) && mediaTypes.VectorValue != null)
                {
                    if (mediaTypes.VectorValue.Count >= 1 && mediaTypes.VectorValue[0] is System.Collections.ArrayList)
                    {
                        System.Collections.ArrayList mediaNamesOnDevice = mediaTypes.VectorValue[0] as System.Collections.ArrayList;
                        System.Collections.ArrayList mediaNamesValueOnDevice = mediaTypes.VectorValue[2] as System.Collections.ArrayList;

                        Dictionary<int, string> vt = new Dictionary<int, string>();
                        for (int i = 0; i < mediaNamesValueOnDevice.Count && i < mediaNamesOnDevice.Count; i++)
                        {
                            if (mediaNamesValueOnDevice[i] is Int32 && mediaNamesOnDevice[i] is string)
                                vt.Add((int)mediaNamesValueOnDevice[i], (string)mediaNamesOnDevice[i]);
                        }

                        // Only the element count of the MediaTypeValueOp reply is used. Example:
                        // five codes against six names sets notSupport_Rough.
                        if (inputMediaTypeValues.VectorValue.Count != (mediaTypes.VectorValue[0] as System.Collections.ArrayList).Count)
                        {
                            notSupport_Rough = true;
                        }

                        setValuesTable(vt);
                    }
                    else
                    {
                        logger.LogError("initMediaNames: Invalid infoResult.VectorValue from MediaNameOp");
                        throw new Exception("Invalid infoResult.VectorValue");
                    }
                }
                else
                {
                    logger.LogError("initMediaNames: Invalid infoResult from MediaNameOp");
                    throw new Exception("Invalid infoResult");
                }
            }
            catch (Exception ex)
            {
                logger.LogError("initMediaNames: Exception caught: " + ex.Message);
                // Then default to parameter format values
                parametOp.SetPropertyID(2104168 /*UiInputMediaType*/);
                RequestResult mediaTypeValues = parametOp.GetProperty(idparam);
                if (mediaTypeValues != null)
                {
                    System.Collections.ArrayList mediaNames = mediaTypeValues.getValue() as System.Collections.ArrayList;
                    if (mediaNames != null)
                    {
                        Dictionary<int, string> vt = new Dictionary<int, string>();
                        for (int i = 0; i < mediaNames.Count; i++)
                        {
                            vt[i + 1 /*start from 1*/] = OperatorUtils.MakeFirsUpperNexLower((string)mediaNames[i]);
                        }
                        setValuesTable(vt);
                    }
                }
            }
        }

       /// <summary>
       /// The table is rebuilt on every read, so the names match the device at the time of the call
       /// before the base read converts values.
       /// </summary>
       public override RequestResult GetProperty(object idparam)
        {
            initMediaNames(idparam);
            return base.GetProperty(idparam);
        }
 

        /// <summary>
        /// Maps a raw value to a name by its 1-based position in the table's enumeration order, not
        /// by dictionary key. A value of 1 or less gives the first entry, and a value past the end
        /// gives the last. An empty table gives null, and with no table the integer itself is
        /// returned. Example with entries A, B, C: 2 gives B and 5 gives C. With notSupport_Rough
        /// set, a value of 8 or more returns the entry just before that position, so 9 gives the
        /// 8th name.
        /// </summary>
        protected override object convertGetValue(int val)
        {
            if (valuesTable != null)
            {
                int i = 0;
                KeyValuePair<int, String> lastMediaPair = new KeyValuePair<int, string>();
                foreach (KeyValuePair<int, String> data in valuesTable)
                {
                    i++;
                    if (i >= val)
                    {
                        if (notSupport_Rough && val >= 8)
                        {
                            return lastMediaPair.Value;
                        }

                        return data.Value;
                    }
                    lastMediaPair = data;
                }

                //This is the code surpport rough
                return lastMediaPair.Value;
            }
            else
            {
                return val;
            }
        }

        /// <summary>
        /// Reverses convertGetValue: a string found in the table becomes its 1-based position. With
        /// notSupport_Rough set, a position of 8 or more is written as position plus one, so the
        /// 8th name becomes 9 and reads back as the 8th name. An unmatched string, a non-string
        /// value or a missing table leaves o unchanged.
        /// </summary>
        protected override void parseSetValue(ref Object o)
        {
            if (null != o && o is String)
            {
                String s = o as String;
                if (valuesTable != null)
                {
                    int i = 0;
                    foreach (KeyValuePair<int, String> data in valuesTable)
                    {
                        i++;
                        if (data.Value == s)
                        {
                            if (notSupport_Rough && i >= 8)
                            {
                                o = i + 1;  //Cannot find.
                            }
                            else
                            {
                                o = i;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An OP_NOT_SUPPORTED found here does not stop the write. The base SetProperty still runs
        /// with the supported part of the value, and that error is returned in place of the base
        /// result.
        /// </summary>
        public override RequestResult SetProperty(object idparam, object value)
        {
            try
            {
                foreach (KeyValuePair<String, String> entry in value as ArrayList)
                {                   
                }
            }
            catch
            {
                // Don't have to do anything
            }

            RequestResult err = null;

            // Update the table values first
            initMediaNames(idparam);

            // GetProperty calls initMediaNames again. This read supplies the error state and,
            // through VectorValue, the device's tray count.
            RequestResult result = GetProperty(idparam);
            if (result == null)
            {
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }
            if (result.isError())
            {
                return result;
            }

            IList arr = value as IList;
            if (null != arr)
            {
                // check value is supported
                if(arr[0] is KeyValuePair<string, string>)
                {
                    inputModelName.SetAdaptor(this.adaptor);
                    inputModelName.SetTarget(this.target);
                    RequestResult listInputName = inputModelName.GetProperty(idparam);
                    if (listInputName != null && listInputName.isError())
                    {
                        return listInputName;
                    }
                    if (listInputName == null || listInputName.VectorValue == null)
                    {
                        return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
                    }
                    if (!this.IsSupportedMediaTypeForSet(listInputName.VectorValue, value))
                    {
                        err = new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
                    }

                    value = this.GetNormalizedValue(listInputName.VectorValue, value);
                }
                else
                {
                    // Plain form: entries beyond the device's tray count are set to null in the
                    // caller's list. Any of them that held a value marks the request unsupported.
                    // Example: two trays and [3, 5, 7] leave [3, 5, null] with OP_NOT_SUPPORTED.
                    for (int i = result.VectorValue.Count; i < arr.Count; i++)
                    {
                        if (err == null && arr[i] != null)
                        {
                            err = new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
                        }
                        arr[i] = null;
                    }
                }
            }

            RequestResult err2 = base.SetProperty(idparam, value);
            if (err != null)
            {
                return err;
            }
            else
            {
                return err2;
            }
        }
        /// <summary>
        /// check supported model names in traies
        /// </summary>
        /// <param name="modelNames">support array in this printer</param>
        /// <param name="value">setting values</param> 
        /// <returns></returns>
        private bool IsSupportedMediaTypeForSet(ArrayList modelNames, object value)
        {
            if (modelNames == null)
            {
                return false;
            }

            if (value == null)
            {
                return false;
            }

            foreach(KeyValuePair<string,string> pair in value as IList)
            {
                bool modelIsSupported = false;
                if(!string.IsNullOrEmpty(pair.Value))
                {
                    foreach (object modelName in modelNames)
                    {
                        if(modelName as string == pair.Key)
                        {
                            modelIsSupported = true;
                        }
                    }

                    if(!modelIsSupported)
                    {
                        return false;
                    }
                }              
            }

            return true;
        }
        
        /// <summary>
        /// remap the model name array so that it matches the input model name array length
        /// </summary>
        /// <param name="modelNames"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private string[] GetNormalizedValue(ArrayList modelNames, object value)
        {
            string[] remappedArray = new string[modelNames.Count];

            IList modelList = value as IList;

            for(int i = 0; i < modelNames.Count; i++)
            {
                string modelName = modelNames[i] as string;
                remappedArray[i] = null;

                foreach (KeyValuePair<string, string> pair in modelList)
                {
                    if(pair.Key == modelName && !string.IsNullOrEmpty(pair.Value))
                    {
                        remappedArray[i] = pair.Value;
                    }
                }               
            }

            return remappedArray;
        }
    }
}
