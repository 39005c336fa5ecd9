/*
 * Reads the list of input tray names over SNMP. GetProperty asks for prtInputModel first and keeps
 * that list if none of its entries is an empty string. Otherwise it asks for prtInputName and uses
 * that list as it comes. The chosen list, with "Multi Purpose Tray" shortened to "MP Tray",
 * becomes the result, and the reply's SubList becomes its index. Working fields are cleared after
 * every request, so each call starts fresh.
 */
using System;
using System.Collections;

using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;

namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Gets the list of input trays.
    /// 入力口リストを取得
    /// Object ID: 5400
    /// </summary>
    /// <remarks>
    /// このOPを使う場合、optionを一切渡さないとindexに該当する部分が空になる対応が必要（渡さない場合は０を渡すように修正した）
    /// </remarks>
    public class InputModelNameOp : OperatorImpl
    {
        /// <summary>
        /// Only the presence of this key in idparam is checked here. When it is present, every GET
        /// also carries hrDeviceIndex as an explicit index.
        /// </summary>
        private const string PARAM_INDEX = "index";

        private int hrDeviceIndex = 1;

        private String[] keyArray;
        private ContextData[] cxDataArray;
        private bool containsIndex = false;

        private ArrayList inputList;
        private ArrayList indexList;

        /// <summary>
        /// Construct instance.
        /// </summary>
        public InputModelNameOp()
        {
            propID = 5400;

            keyArray = new String[2];
            keyArray[0] = "prtInputModel";
            keyArray[1] = "prtInputName";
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
        /// Get input trays.
        /// </summary>
        /// <param name="idparam"></param>
        /// <returns></returns>
        public override RequestResult GetProperty(Object idparam)
        {
            if (!IsValid())
            {
                return null;
            }

            cxDataArray = new ContextData[keyArray.Length];

            RequestResult result = null;

            // Reset on each call so that a key seen in an earlier request does not add the index
            // to later ones.
            containsIndex = false;
            // idparam must be null or a Hashtable, because it is cast without a check.
            if (null != idparam && ((Hashtable)idparam).ContainsKey(PARAM_INDEX))
            {
                containsIndex = true;
            }

            int total = keyArray.Length;
            int i = 0;
            while (i < total)
            {
                // A failed request returns its error at once, after clearing working state, and
                // the next key is not tried.
                result = sendMessage(i, (Hashtable)idparam, target);
                if (null != result)
                {
                    cleanUp();
                    return result;
                }
                this.inputList = getInputList(i);

                indexList = cxDataArray[i].SubList;

                // Example: models [X, ""] fall back to prtInputName, while [X, Y] are used
                // directly.
                if (!inputList.Contains(""))
                {
                    break;
                }

                ++i;
            }

            return toRequestResult();
        }

        /// <summary>
        /// Convert value to RequestResult.
        /// </summary>
        /// <returns></returns>
        private RequestResult toRequestResult()
        {
            RequestResult result;

            if (null != inputList)
            {			
				for(int i=0;i<inputList.Count;i++)
				{
					var v = inputList[i] as string;
					// The match ignores case, so "multi purpose tray" also becomes "MP Tray". The
					// list is edited in place before it is wrapped.
					if (v!=null && v.Equals("Multi Purpose Tray", StringComparison.OrdinalIgnoreCase))
					{						
						inputList[i]="MP Tray";
					}
				}
                result = new RequestResult(inputList);
                result.Index = indexList;
            }
            else
            {
                result = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }
            cleanUp();

            return result;
        }

        /// <summary>
        /// Builds a GET for keyArray[index] and stores the reply in cxDataArray[index] for
        /// getInputList. Returns null on success, or an ErrorResult when the context reports an
        /// error.
        /// </summary>
        private ErrorResult sendMessage(int index, Hashtable idparam, Target dt)
        {
            AdaptorMessage message;
            message = AdaptorMessage.create(adaptor);
            message.Key = keyArray[index];
            message.setType(AdaptorMessage.GET);
            if (containsIndex)
            {
                message.addIndex(hrDeviceIndex);
            }
            message.setParameter(idparam);
            cxDataArray[index] = context.sendMessage(adaptor, dt, message);

            ErrorObject errObj = context.getError();
            if (errObj.Error)
            {
                return new ErrorResult(errObj);
            }

            return null;
        }

        /// <summary>
        /// Copies every value of the stored reply as a string, keeping the device's order.
        /// </summary>
        private ArrayList getInputList(int idx)
        {
            ContextData tempCx = cxDataArray[idx];
            int count = tempCx.Count;
            ArrayList vec = new ArrayList(count);
            String temp = String.Empty;
            for (int i = 0; i < count; i++)
            {
                temp = tempCx.getStringAt(i);
                vec.Add(temp);
            }
            return vec;
        }

        private void cleanUp()
        {
            inputList = null;
            indexList = null;
            cxDataArray = null;
        }
    }
}
