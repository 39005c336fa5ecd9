/*
 * Turns booleans into localized text for export and reads them back on import. The constructor
 * keeps two resource keys, and ReinitializeLocalizationString turns them into the true and false
 * strings. The format and convert methods compare against those strings, so until that method has
 * run both strings are null.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract;
using OBROVIK.Utility.Common.ImportExport.Models;
using OBROVIK.Utility.Ioc;
using System;

namespace OBROVIK.Utility.Common.ImportExport.ColumnFormater
{
    public class BooleanFormater : LocalizedFormater<bool>
    {
        
        private string _trueValueResourceKey;
        private string _falseValueResourceKey;
        private string _trueValue;
        private string _falseValue;
        public BooleanFormater(string trueValueResourceKey, string falseValueResourceKey)
        {
            _trueValueResourceKey = trueValueResourceKey;
            _falseValueResourceKey = falseValueResourceKey;
        }

        public override string FormatValueThatHasLocalization(FormatColumnParameters parameters, bool value)
        {
            return value ? _trueValue : _falseValue;
        }

        public override bool ConvertTypedBackThatHasLocalization(FormatColumnParameters parameters, string value)
        {
            if (string.IsNullOrEmpty(value))
                return false;
            // Matches the localized true string exactly, or TRUE or YES in any letter case; every
            // other text, including the localized false string, yields false.
            return value == _trueValue || value.ToUpper() == "TRUE" || value.ToUpper() == "YES";
        }

        public override void ReinitializeLocalizationString(ILanguageLocalizer localizer)
        {
            _trueValue = localizer.Localize(_trueValueResourceKey);
            _falseValue = localizer.Localize(_falseValueResourceKey);
        }


    }
}
