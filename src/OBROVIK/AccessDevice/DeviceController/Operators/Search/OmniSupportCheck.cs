/*
 * Reports whether a model supports a property by asking the shared UiModelHandler for the
 * property's WSDL and UI attributes. A property counts as supported when either attribute is
 * exactly "ReadOnly" or "ReadWrite"; null or any other text means unsupported.
 * GetMultiPropSupported stops at the first supported ID, so it reports whether any listed ID is
 * supported, and it returns true for an empty list.
 */
using System;
using System.Collections.Generic;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;

namespace OBROVIK.AccessDevice.DeviceController.Operators.Search
{
    public class OmniSupportCheck
    {
        public OmniSupportCheck()
        {
        }

        public Boolean GetPropSupported(Int32 propID, string modelName)
        {
            UiModelHandler handler = UiModelHandler.getUiModelHandler();

            string wsdlRet = handler.getUiWsdlAttribute(propID, modelName);
            string uiRet   = handler.getUiAttribute(propID, modelName);

            bool isSupported = false;
            // Equals here is case-sensitive, so "readonly" or "READWRITE" does not count as
            // support.
            if ((wsdlRet != null && wsdlRet.Equals("ReadOnly")) ||
                (uiRet != null && uiRet.Equals("ReadOnly")))
            {
                isSupported = true;
            }

            if ((wsdlRet != null && wsdlRet.Equals("ReadWrite")) ||
                (uiRet != null && uiRet.Equals("ReadWrite")))
            {
                isSupported = true;
            }
            
            return isSupported;
        }

        public Boolean GetMultiPropSupported(List<int> propIDs, string modelName)
        {
            bool ret = true;
            // ret is overwritten on each pass, so after a full loop it holds the last ID's answer,
            // which is false.
            foreach (int nextID in propIDs)
            {
                ret = GetPropSupported(nextID, modelName);
                if ( true == ret )
                {
                    break;
                }
            }//foreach

            return ret;
        }
    }
}
